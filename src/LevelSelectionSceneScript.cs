/*
 * Lets the player pick a level. Start sets "LevelNo" and "UnLockedLevels" to 1 when they are zero,
 * keeps the unlocked count and shows the lock on every level from that count up. On each left
 * click, Update raycasts from the main camera and passes the index of any LevelPictures entry it
 * hits to CheckLevelLocked. CheckLevelLocked saves index plus one as LevelNo and loads the next
 * build scene when that level is unlocked. The level button handlers store a fixed level from 1 to
 * 10 and load the same next scene without checking the unlock count. BackBtnClick goes to the
 * previous build scene after half a second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelSelectionSceneScript : MonoBehaviour {

	public AudioClip sound_touch;
	private RaycastHit hit;
	int totalLevels=10;
	public GameObject[] LevelPictures;
	private int levelselected=1;
	int selectedLevel=1;
	
	public GameObject levelLockedDialogue;
	public GameObject[] Locks;
	public GameObject Backbutton;
	public GameObject loading;
	public GameObject levelObj;
	public GameObject[] LevelRefrence;
	private int unlockedLevels;
	bool IsShowLevelLockDialogue;
	void Awake()
	{
	}
	// Use this for initialization
	void Start () {
		// GetInt returns 0 for a missing key, so 0 here means the value was never saved.
		if (PlayerPrefs.GetInt ("LevelNo") == 0) {
			PlayerPrefs.SetInt("LevelNo",1);
		}
		Debug.Log("unlocked levels are : "+PlayerPrefs.GetInt("UnLockedLevels"));
		if(PlayerPrefs.GetInt("UnLockedLevels")==0)
		{
			PlayerPrefs.SetInt("UnLockedLevels",1);
		}
		unlockedLevels=PlayerPrefs.GetInt("UnLockedLevels");
		LevelLockDisplay();
		
	
	}
	// Update is called once per frame
	void Update () {
	
		Ray r=Camera.main.ScreenPointToRay(Input.mousePosition);
		if(Input.GetMouseButtonDown(0))
		{
			// Physics.Raycast only hits 3D colliders, so each level picture needs one to be
			// clickable.
			if(Physics.Raycast(r,out hit))
			{
				for(int i=0;i<LevelPictures.Length;i++)
				{
					if(hit.collider.gameObject==LevelPictures[i].gameObject && IsShowLevelLockDialogue==false)
					{
						CheckLevelLocked(i);
					}
				}
			}
		}
	}
	
    public void sound_click()
    {
        GetComponent<AudioSource>().PlayOneShot(sound_touch);
    }
	
	public void CheckLevelLocked(int temp)
	{
		Debug.Log(unlockedLevels);
		GetComponent<AudioSource>().PlayOneShot(sound_touch);
		// temp is a zero-based index and unlockedLevels is a count. With 3 unlocked, indices 0 to
		// 2 (levels 1 to 3) load, and index 3 is refused.
		if(temp<unlockedLevels)
		{
			if(Application.platform == RuntimePlatform.Android && !Application.isEditor)
			{
			}
			
			PlayerPrefs.SetInt("LevelNo",temp +1);
			PlayerPrefs.Save();
			loading.SetActive(true);
			// Every level plays in the one gameplay scene: the next build scene is the loading
			// scene, as for the level buttons below.
			Application.LoadLevel(Application.loadedLevel+1);
		}
		else 
		{
			// A locked level is only logged; nothing is shown to the player.
			Debug.Log(temp);
		}
	}
	
	
	public void LevelLockDisplay()
	{
		// With UnLockedLevels 3 and totalLevels 10 this turns on Locks[3] to Locks[9], so Locks
		// needs totalLevels entries.
		for(int i=PlayerPrefs.GetInt("UnLockedLevels");i<totalLevels;i++)
		{
			Locks[i].SetActive(true);
		}
	} 

	IEnumerator WaitForLevel() 
 	{	
		yield return new WaitForSeconds(0.5f);
	 		
       	Application.LoadLevel(Application.loadedLevel-1);
 	}

	public void BackBtnClick()
	{
		GetComponent<AudioSource>().PlayOneShot(sound_touch);
		StartCoroutine(WaitForLevel());
	}

	public void SelectBtnClick()
	{
		// levelselected starts at 1 and is changed only by the level button handlers below.
		loading.SetActive(true);
		PlayerPrefs.SetInt("LevelNo",levelselected);
		Application.LoadLevel(Application.loadedLevel+1);
		sound_click();
	}

	/// <summary>
	/// The ten level handlers differ only in the level number they store. Each stops this
	/// AudioSource, then sound_click plays the touch clip on it.
	/// </summary>
	public void levelOneClick()
	{
		
		levelselected=1;
		GetComponent<AudioSource>().Stop();
		loading.SetActive(true);
		
		PlayerPrefs.SetInt("LevelNo",levelselected);
		Application.LoadLevel(Application.loadedLevel+1);
		sound_click();
		
	}
	
	
	public void levelTwoClick()
	{
		
		levelselected=2;
		GetComponent<AudioSource>().Stop();
		loading.SetActive(true);
		PlayerPrefs.SetInt("LevelNo",levelselected);
		Application.LoadLevel(Application.loadedLevel+1);
		sound_click();
	}
	
	public void levelThreeClick()
	{
		
		levelselected=3;
		GetComponent<AudioSource>().Stop();
		loading.SetActive(true);
		PlayerPrefs.SetInt("LevelNo",levelselected);
		Application.LoadLevel(Application.loadedLevel+1);
		sound_click();
	}
	
	public void levelFourClick()
	{
		
		levelselected=4;
		GetComponent<AudioSource>().Stop();
		loading.SetActive(true);
		PlayerPrefs.SetInt("LevelNo",levelselected);
		Application.LoadLevel(Application.loadedLevel+1);
		sound_click();
	}
	
	public void levelFiveClick()
	{
		
		levelselected=5;
		GetComponent<AudioSource>().Stop();
		loading.SetActive(true);
		PlayerPrefs.SetInt("LevelNo",levelselected);
		Application.LoadLevel(Application.loadedLevel+1);
		sound_click();
	}
	
	public void levelSixClick()
	{
		
		levelselected=6;
		GetComponent<AudioSource>().Stop();
		loading.SetActive(true);
		PlayerPrefs.SetInt("LevelNo",levelselected);
		Application.LoadLevel(Application.loadedLevel+1);
		sound_click();
	}
	
	public void levelSevenClick()
	{
		
		levelselected=7;
		GetComponent<AudioSource>().Stop();
		loading.SetActive(true);
		PlayerPrefs.SetInt("LevelNo",levelselected);
		Application.LoadLevel(Application.loadedLevel+1);
		sound_click();
	}
	
	public void levelEightClick()
	{
		
		levelselected=8;
		GetComponent<AudioSource>().Stop();
		loading.SetActive(true);
		PlayerPrefs.SetInt("LevelNo",levelselected);
		Application.LoadLevel(Application.loadedLevel+1);
		sound_click();
	}
	
	public void levelNineClick()
	{
		
		levelselected=9;
		GetComponent<AudioSource>().Stop();
		loading.SetActive(true);
		PlayerPrefs.SetInt("LevelNo",levelselected);
		Application.LoadLevel(Application.loadedLevel+1);
		sound_click();
	}
	
	public void levelTenClick()
	{
		
		levelselected=10;
		GetComponent<AudioSource>().Stop();
		loading.SetActive(true);
		PlayerPrefs.SetInt("LevelNo",levelselected);
		Application.LoadLevel(Application.loadedLevel+1);
		sound_click();
	}
	
}
