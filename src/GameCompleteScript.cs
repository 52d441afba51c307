using UnityEngine;
using UnityEngine.UI;

public class GameCompleteScript :  MonoBehaviour {

	public GameObject levelcomp;
	public GameObject levelfail;
    public GameObject timeup;
	public GameObject crasheddialoge;

	//used to check for the passed and failed vehicle
	public GameObject vehicle;
	
	public GameObject NextBtn;
	public Timer time;
	public GameObject timer,timerTextFinal;
	
	//gets and sets the score
	public GameObject score;
	int scre, secnd, min;

	//Sound Manager
	public SoundManager sound1;
	
	//gets refrences between wether done or not
	bool done;


	/// <summary>
	/// Preloads both interstitials before any show call. Resets TimesUp, which allows one time-up
	/// ad per load of this object.
	/// </summary>
	void Awake()
	{
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
		MoPubAds.loadAd (MoPubAds._interstitialOnSelectionId);
        PlayerPrefs.SetInt("TimesUp", 0);
	}
	
	// Use this for initialization
	void Start () {
		MoPubAds.hideBanner (MoPubAds._bannerAdUnitId);
		
		vehicle = GameObject.FindGameObjectWithTag("Maincar");
		done = false; 
	}
	
	// Update is called once per frame
	void Update () {
		

	}
	
	//setting score
	void setScore(int scre)
	{
		score.SetActive(true);
		score.GetComponent<Text>().text = scre + "";
        // Freezes the game, which also halts WaitForSeconds coroutines. warningdialoge sets the
        // scale back to 1.
        Time.timeScale = 0;

	}

    //dialog when crashed
	public void Crashed()
	{
		Debug.Log("Sam Player ");
		crasheddialoge.SetActive(true);
	}
	//if the level is completed successfully
	public void LevelComp()
	{
        checkObstackle.done = false;
		//stopping background sound
		sound1.stopbackgroundmusic();

        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		levelcomp.SetActive(true);

		timerTextFinal.SetActive(true);
		timerTextFinal.GetComponent<Text>().text = timer.GetComponent<Text>().text;
		timer.SetActive(false);
		
		secnd = (int)time.sec;
		min = time.min;
		// With t seconds left on the timer, this is 2t + 2180 plus the saved score, so 90 s left
		// gives 2360 plus the saved score.
		scre = (((min * 60) + secnd)* 3) + ( 180 - (((min * 60) + secnd))) + 2000  + PlayerPrefs.GetInt("score");
		
		// done limits unlocking, saving and the level advance to one run. The ad, dialog and clip
		// repeat on every call.
		if(!done)
		{
			// Counts up to 10 are incremented, so the stored value can reach 11.
			if(PlayerPrefs.GetInt("UnLockedLevels") <= 10)
			{
                //unlocking next level
				int a = PlayerPrefs.GetInt("UnLockedLevels");
				a = a + 1;
				PlayerPrefs.SetInt("UnLockedLevels",a);	
			}
			//setting score
			setScore(scre);
			PlayerPrefs.SetInt("score",scre);
			// Checked before LevelNo advances, so this tests the level just played.
			if(PlayerPrefs.GetInt("LevelNo") == 10)
			{
                NextBtn.SetActive(false);
			}

			Debug.Log("playerpref value in gamecomplete : "+PlayerPrefs.GetInt("LevelNo"));
			
			// Level 10 is the last, so LevelNo stays at 10 once it is completed.
			if(PlayerPrefs.GetInt("LevelNo") < 10)
			{
				int a = PlayerPrefs.GetInt("LevelNo");
				a = a + 1;
				PlayerPrefs.SetInt("LevelNo",a);	
			}

			done = true;
		}
		sound1.playGameCompClip();

	}

    //if the level is failed
	public void LevelFail()
	{
        checkObstackle.done = false;
		sound1.stopbackgroundmusic();
		secnd = (int)time.sec;
		min = time.min;
		levelfail.SetActive(true);
		timerTextFinal.SetActive(true);
		timerTextFinal.GetComponent<Text>().text = timer.GetComponent<Text>().text;
		timer.SetActive(false);
        
		// A failed level keeps the saved score unchanged.
		scre = PlayerPrefs.GetInt("score");
		
		setScore(scre);
		PlayerPrefs.SetInt("score",scre);
		sound1.playGameOverClip();
	}



    //time up call
    public void TimeUp()
    {
        checkObstackle.done = false;

        secnd = (int)time.sec;
        min = time.min;
        timeup.SetActive(true);
		

        timerTextFinal.SetActive(true);
        timerTextFinal.GetComponent<Text>().text = timer.GetComponent<Text>().text;
        timer.SetActive(false);

       scre = PlayerPrefs.GetInt("score");

        setScore(scre);
        PlayerPrefs.SetInt("score", scre);
		
		if(PlayerPrefs.GetInt("TimesUp") == 0)
		{
			PlayerPrefs.SetInt("TimesUp",1);
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		}
            sound1.stopbackgroundmusic();
		sound1.playGameOverClip();

    }
	//used to call when ui button is clicked
	public void warningdialoge()
	{
		sound1.playClickSound();
		
		Time.timeScale = 1;
	}
}
