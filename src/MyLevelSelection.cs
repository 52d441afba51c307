/*
 * Runs the vehicle and level menu. Start reads the saved score, owned vehicle tier and unlocked
 * level from PlayerPrefs, then spends score to unlock more vehicles. canvases[0] holds the vehicle
 * screen and canvases[1] the level screen, and otherBtnEvents switches between them. The static
 * selected_vehicle and current_level keep the player's choices beyond this object. subPlay saves
 * the choice and loads the next scene in build order.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;

public class MyLevelSelection : MonoBehaviour {

	public Animator shatter_anim;
	public GameObject btn_open;

	public GameObject[] vehicles;
	public int vehicle_index;
	public static int selected_vehicle;

	public GameObject car_lock_image, play, owned_image;

	public GameObject[] canvases; //main screen and mission screen
	public GameObject[] level_screens;
	int level_index;
	public static int current_level;
	public GameObject[] btn_play;
	public GameObject[] btn_lock;
	public UnityEngine.UI.Text cash;

    void Awake()
    {

        // Loading in Awake puts the ad request ahead of the showAd call made in Start.
        MoPubAds.loadAd(MoPubAds._interstitialOnStartId);
    }
	void Start () {
        MoPubAds.showAd(MoPubAds._interstitialOnStartId);

        MoPubAds.showBanner(MoPubAds._bannerAdUnitId);
		cash.text=PlayerPrefs.GetInt ("score").ToString();
		vehicle_index = PlayerPrefs.GetInt ("vehicle");
		selected_vehicle = vehicle_index;
		level_index=PlayerPrefs.GetInt("levels");
		current_level = level_index;
		// cash.text and selected_vehicle are set before unlockingCars runs, so they hold the saved
		// values from before any unlock made here. showCars refreshes the cash label later.
		unlockingCars ();
		Debug.Log ("vehicle index = "+vehicle_index+" Cash = "+PlayerPrefs.GetInt("score")+"levelindex = "+level_index);
	}

	//Open Box
	public void OpenEvent()
	{
		shatter_anim.SetBool("is_open",true);
		// After 1.8 seconds the box button hides and the highest owned vehicle is shown as
		// unlocked.
		StartCoroutine (Wait(1.8f));
	}

	IEnumerator Wait(float wait)
	{
		yield return new WaitForSeconds (wait);
		btn_open.SetActive (false);
		showCars (vehicle_index);
		unlockCars (vehicle_index);
	}

	/// <summary>
	/// Only vehicles[index] stays active, and an index outside the array leaves every vehicle
	/// hidden. The cash label is also re-read from the saved score.
	/// </summary>
	public void showCars(int index )
	{
		cash.text=PlayerPrefs.GetInt ("score").ToString();
		for (int i = 0; i < vehicles.Length; i++) {
			if (i == index)
			{
				vehicles [i].SetActive (true);
			}
			else
			{
				vehicles [i].SetActive (false);
			}
		}

	}

	public void hideCars()
	{
		for (int i = 0; i < vehicles.Length; i++) {
			vehicles [i].SetActive (false);
		}
	}
	/// <summary>
	/// A vehicle is owned when val is at or below vehicle_index. With vehicle_index 2, val 3 shows
	/// the car with the lock image and no play button, and selected_vehicle keeps its old value.
	/// Val 1 selects the car.
	/// </summary>
	public void unlockCars(int val)
	{
		if (val <= vehicle_index) 
		{
			car_lock_image.SetActive (false);
			play.SetActive (true);
			owned_image.SetActive (true);
			selected_vehicle = val;
			showCars (val);

		}
		else
		{
			car_lock_image.SetActive (true);
			play.SetActive (false);
			owned_image.SetActive (false);
			showCars (val);

		}
	}

	//All another buttons
	//here sub Play means Mission Button as well as Play Level

	public void otherBtnEvents(string name)
	{
		if (name == "play")
		{
			canvases [1].SetActive (true);
			canvases [0].SetActive (false);
			hideCars ();
			// level_screens is indexed by vehicle, so each vehicle has its own level screen.
			showLevelScreens (selected_vehicle);
			levelManagement (level_index);
		}
		else if (name == "mission_back") 
		{
			canvases [0].SetActive (true);
			canvases [1].SetActive (false);
			showCars (vehicle_index);
			unlockCars (vehicle_index);
		}
		else if (name == "subPlay")
		{
			//Save Current Index of vehicle, apart from the owned tier in "vehicle"
			PlayerPrefs.SetInt ("selected_vehicle", selected_vehicle);
			Application.LoadLevel (Application.loadedLevel+1);
		}
	}



	#region UnlockingCars
	/// <summary>
	/// Each threshold is tested against the score left after the earlier deductions, and a car
	/// already owned is not paid for again. For example, 5500 pays 2000 (3500 left), then 3000
	/// (500 left), and stops with vehicle_index = 2, which is saved as the owned tier.
	/// </summary>
	void unlockingCars()
	{
		if (vehicle_index < 1 && PlayerPrefs.GetInt ("score") >= 2000)
		{
			//unlocking 2nd car
			vehicle_index = 1;
            PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") - 2000);

        }
        if (vehicle_index < 2 && PlayerPrefs.GetInt ("score") >= 3000)
		{
			// unlocking 3rd
			vehicle_index = 2;
            PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") - 3000);

        }
        if (vehicle_index < 3 && PlayerPrefs.GetInt ("score") >= 4000)
		{
			//unlocking 4th
			vehicle_index = 3;
            PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") - 4000);

        }
        if (vehicle_index < 4 && PlayerPrefs.GetInt ("score") >= 5000)
		{
			//unlocking 5th
			vehicle_index = 4;
            PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") - 5000);

        }
		// The tier is written on every Start, even when nothing was unlocked.
		PlayerPrefs.SetInt ("vehicle", vehicle_index);
	
		}

	void showLevelScreens(int index )
	{

		for (int i = 0; i < level_screens.Length; i++) {
			if (i == index)
			{
				level_screens [i].SetActive (true);
			}
			else
			{
				level_screens [i].SetActive (false);
			}
		}

	}

	void levelManagement(int index)
	{
		// Both button arrays need at least 25 entries. Levels 0 through level_index get a play
		// button and the rest get a lock, so level_index 3 opens four levels.
		for (int i = 0; i < 25; i++)
		{
			if (i <= level_index)
			{
				btn_play [i].SetActive (true);
				btn_lock [i].SetActive (false);
			}
			else
			{
				btn_play [i].SetActive (false);
				btn_lock [i].SetActive (true);
			}
		}
	}

	/// <summary>
	/// Only "mission" is saved here. level_index and current_level are left as they are.
	/// </summary>
	public void Levels(int val)
	{
        //Save Level Index

        PlayerPrefs.SetInt ("mission",val);
	}

	#endregion

	public void back()
	{
		Application.LoadLevel ("MainMenu");
	}

}
