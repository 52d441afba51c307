using UnityEngine;
using SimpleJSON;
using DG.Tweening;

/// <summary>
/// This expects a GameController on the same GameObject; every handler looks it up with
/// GetComponent.
/// </summary>
public class RewardedVideo : MonoBehaviour
{  

    /// <summary>
    /// This is static, so Awake clears it on each scene load. It becomes true only through the load
    /// callback.
    /// </summary>
    public static bool isRewardLoaded;
	public GameObject RewardScreen;
	// Use this for initialization
	void Awake()
	{
		isRewardLoaded = false;
	}

	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Hides the crash dialog and stores PlayerPrefs "stop" = 1.
	/// </summary>
	public void OnRewardedVideoComplete()
	{
        GetComponent<GameController>().crasheddialoge.SetActive(false);
		PlayerPrefs.SetInt("stop",1);


        // Reward the player here, this event triggers when user watches the whole video.


    }



	public void OnRewardedVideoLoad()
    {
        isRewardLoaded = true;
    }



	public void OnRewardedVideoFailed()
    {
    }



	public void OnRewardedVideoFailedToShow()
    {
    }

    /// <summary>
    /// Whichever branch runs, the crash dialog and controllers end up hidden.
    /// </summary>
    public void WatchVideo()
    {
        if (RewardedVideoHandler.instance.isRewardLoaded()) // this method check reward is ready to be shown or not
        {		
            RewardedVideoHandler.instance.ShowRewardBasedVideo(RewardedVideoType.TimeReward);
			GetComponent<GameController> ().rewindbtns.transform.GetChild (1).gameObject.SetActive(true);
			GetComponent<GameController>().rewindbtns.SetActive(true);
            // show reward video here !
        }
        else {
			GetComponent<GameController> ().gamecond.levelfail.SetActive (true);
			GetComponent<GameController>().rewindbtns.SetActive(false);

        }

		GetComponent<GameController> ().crasheddialoge.SetActive (false);
		GetComponent<GameController> ().controllers.SetActive (false);
    }
}
