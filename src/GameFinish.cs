/*
 * Counts finished games in the PlayerPrefs key "Rate_Us" up to 2 and then raises the static
 * rate_us flag. Each button resets Time.timeScale before loading a scene by name.
 */
using UnityEngine;

public class GameFinish : MonoBehaviour {
	public GameObject[] dialogues;
	public GameObject timing1, timing2,next_btn;
	public GameObject[] stars;
	public AudioSource audio_source;
	public AudioClip clip_success, clip_failure;
	public static bool rate_us ;
	int rate;
	
	// Use this for initialization
	void Awake (){
		MoPubAds.loadAd (MoPubAds._interstitialOnSelectionId);
	}
	void Start () {

		MoPubAds.hideBanner (MoPubAds._bannerAdUnitId);
		rate = PlayerPrefs.GetInt ("Rate_Us");
		// The stored count goes 0→1, then 1→2; from the third Start on, rate_us is set and the
		// count stays at 2.
		if (rate < 2) {
			Debug.Log ("1rate" + rate);
			rate++;
			PlayerPrefs.SetInt ("Rate_Us", rate);
				}
		else if( rate == 2){
			Debug.Log ("2rate" + rate);
			rate_us = true ;
				}
	}

	public void Restart (){
		Time.timeScale = 1;
		Application.LoadLevel ("GamePlay");

	}
	public void Next (){
		Time.timeScale = 1;
		Application.LoadLevel ("GamePlay");
	}
	public void MainMenu (){
		Time.timeScale = 1;
		Application.LoadLevel ("MainMenu");
	}
}
