/*
 * Shows the main menu. Awake requests the start interstitial ad, and Start shows the banner and
 * that ad. Start also opens the rate-us dialogue when GameFinish.rate_us is set. Escape opens the
 * exit dialogue; ExitYes quits, while ExitNo and the settings buttons only hide their dialogues.
 */
using UnityEngine;
using UnityEngine.UI;


public class MainMenu : MonoBehaviour {
	public GameObject setting_dialogue;
	public GameObject exit_dialoge;
	public GameObject rate_us_dialogue;
	
	
	
	void Awake()
	{
        MoPubAds.loadAd(MoPubAds._interstitialOnStartId);
		
	}
	
	// Use this for initialization
	void Start () {
		MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
		MoPubAds.showBanner(MoPubAds._bannerAdUnitId);
        MoPubAds.showAd(MoPubAds._interstitialOnStartId);
		
		
		// rate_us is static, so a value set in another scene stays set here until Likeit clears
		// it.
		if(GameFinish.rate_us==true)
		{
			Debug.Log("1rate" +GameFinish.rate_us);
			rate_us_dialogue.SetActive(true);
		}
	}
	
	public void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			exit_dialoge.SetActive(true);
		}
		
	}
	public void ExitYes()
	{
		exit_dialoge.SetActive(false);
		Application.Quit();
	}
	public void ExitNo()
	{
		
		exit_dialoge.SetActive(false);
	}
	public void Play()
	{
		// The scene is loaded by name, so "MissionSelection" must be in the build settings.
		Application.LoadLevel("MissionSelection");
	}
	public void Setting()
	{
		setting_dialogue.SetActive(true);
	}
	public void Tilt()
	{
		setting_dialogue.SetActive(false);
	}
	public void Buttons()
	{
		setting_dialogue.SetActive(false);
	}
	public void MoreApp()
	{
		AGameUtils.moreAppsLink();
	}

	public void FeedBack()
	{
	}
	public void Likeit()
	{
		rate_us_dialogue.SetActive(false);
		GameFinish.rate_us=false;
		PlayerPrefs.SetInt("Rate_Us",3);
	}
	public void Dismiss()
	{

		rate_us_dialogue.SetActive(false);
	}
}
