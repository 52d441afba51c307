using UnityEngine;
using UnityEngine.UI;


public class MainMenuScript : MonoBehaviour {

    private AndroidJavaClass exitClass;
    private AndroidJavaObject exitClassObject;
    public SoundManager sound1;

    public GameObject[] panels;

    void Awake()
    {
        MoPubAds.loadAd(MoPubAds._interstitialOnStartId);
        MoPubAds.loadAd(MoPubAds._interstitialOnExitId);
    }

	void Start () {

		MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
		MoPubAds.showBanner(MoPubAds._bannerAdUnitId);
        MoPubAds.showAd(MoPubAds._interstitialOnStartId);

#if UNITY_ANDROID
        if (Application.platform == RuntimePlatform.Android)
        {
            exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
            exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
            exitClassObject.Call("CreateExitDialog");
        }
#endif
	}

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
#if UNITY_ANDROID
            if (Application.platform == RuntimePlatform.Android)
            {
                exitClassObject.Call("ShowExitDialog");
                MoPubAds.showAd(MoPubAds._interstitialOnExitId);
            }
#endif
        }
    }

    public void PlayBtnClicked()
    {
        GameObject.Find("Game play Sound").GetComponent<SoundManager>().playClickSound(); 
        Application.LoadLevel(1);
    }

	public void RateBtnClicked()
	{
		GameObject.Find("Game play Sound").GetComponent<SoundManager>().playClickSound(); 
		AGameUtils.rateUsLink();
	}
	
	public void MorefunBtnClicked()
	{
		GameObject.Find("Game play Sound").GetComponent<SoundManager>().playClickSound(); 
		AGameUtils.moreAppsLink();
	}

    public void steerControls(string name)
    {
        GameObject.Find("Game play Sound").GetComponent<SoundManager>().playClickSound(); 
        if (name == "wheel")
        {
            EVP.VehicleStandardInput.controls = 0;
            panels[0].SetActive(true);
            panels[1].SetActive(false);
        }
        else if (name == "buttons")
        {
            EVP.VehicleStandardInput.controls = 1;
            panels[0].SetActive(true);
            panels[1].SetActive(false);
        }
        else if (name == "tilt")
        {
            EVP.VehicleStandardInput.controls = 2;
            panels[0].SetActive(true);
            panels[1].SetActive(false);
        }
        else if (name == "cross")
        {
            panels[0].SetActive(true);
            panels[1].SetActive(false);
        }
        else if (name == "settings")
        {
            panels[0].SetActive(false);
            panels[1].SetActive(true);
        }
    }


}
