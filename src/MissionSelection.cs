/*
 * Shows the mission picker. Start saves "FirstCycle" as 1, then shows or hides the locks for
 * missions 2 and 3 based on the saved "LevelNo". Each mission button sets the static
 * mission_selection to 0, 1 or 2 and loads "LevelSelection", or shows lock_dialogue when that
 * mission is still locked.
 */
using UnityEngine;

public class MissionSelection : MonoBehaviour {
    public GameObject mission2_lock;
    public GameObject mission3_lock;
    public GameObject lock_dialogue;
    public static int mission_selection;

    int is_mission_locked;
   

	void Awake()
	{
        MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
	}


	void Start () {

        PlayerPrefs.SetInt("FirstCycle",1);
        // The level reached, "LevelNo". Below 3 both missions are locked; from 3 to 5 mission 2
        // opens; 6 and over opens both.
        is_mission_locked = PlayerPrefs.GetInt("LevelNo");
        if (is_mission_locked < 3)
        {
            mission2_lock.SetActive(true);
            mission3_lock.SetActive(true);
        }
        else if (is_mission_locked < 6)
        {
            mission2_lock.SetActive(false);
            mission3_lock.SetActive(true);
        }
        else if (is_mission_locked >= 6)
        {
            mission2_lock.SetActive(false);
            mission3_lock.SetActive(false);
         }
        Debug.Log(is_mission_locked);
	
	}

    public void Mission1()
    {
        // mission_selection is static, so its value stays set after the scene change.
        mission_selection = 0; 
        Application.LoadLevel("LevelSelection");
    }
    public void Mission2()
    {
        // This uses the same threshold as Start. With LevelNo 4, mission_selection becomes 1 and
        // LevelSelection loads; with LevelNo 2 the lock dialogue opens.
        if (is_mission_locked > 2)
        {
            mission_selection = 1;
            Application.LoadLevel("LevelSelection");
        }
        else 
        {
            lock_dialogue.SetActive(true);
        }

    }
    public void Mission3()
    {
        // Mission 3 needs LevelNo 6 or more, matching the check in Start.
        if (is_mission_locked > 5)
        {
            mission_selection = 2;
            Application.LoadLevel("LevelSelection");
        
        }
        else 
        {
            lock_dialogue.SetActive(true);
        }

    }
    public void LockOk()
    {
        lock_dialogue.SetActive(false);
    }
    public void Back()
    {
        Application.LoadLevel("MainMenu");
    }
}
