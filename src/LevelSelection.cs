/*
 * Runs the vehicle and mission picker and keeps its state in PlayerPrefs. Start shows vehicle 0
 * and marks it unlocked. It then spends "score" to unlock vehicles 1 to 4 in turn, at 2000, 3000,
 * 4000 and 5000, and shows the score and the mission count. nextVehicle and PrevVehicle move
 * vehiclenum around the range 0 to 4 and swap which vehicle and mission group is active. Then they
 * rerun the lock display and pick that vehicle's default mission. Next saves the index of the
 * active vehicle and loads the next build scene, but only while the lock overlay is hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {

	public GameObject vehicles;
	public GameObject vehiclesLock;
	private int vehiclenum;
	public GameObject loading;
	public SoundManager sound;
	public GameObject Missions;
	public string[] defaultmissions;
	private bool selectMission;
	public Text scoretext;
	public Text MissionText;

	void Awake()
	{
	}
	// Use this for initialization
	void Start () {
		vehiclenum=0;
		vehicles.transform.GetChild(vehiclenum).gameObject.SetActive(true);
		PlayerPrefs.SetInt("vehicle",vehiclenum);
		PlayerPrefs.SetInt("vehicle"+0+"Unlock",1);
	    // The checks run in order against the shrinking score. With 5500, vehicle 1 unlocks and
	    // leaves 3500, vehicle 2 unlocks and leaves 500, and the rest stay locked. A vehicle that
	    // is already unlocked costs nothing.
	    if(PlayerPrefs.GetInt("vehicle"+1+"Unlock")!=1 && PlayerPrefs.GetInt("score")>=2000)
			{
				PlayerPrefs.SetInt("vehicle"+1+"Unlock",1);
				PlayerPrefs.SetInt("score",(PlayerPrefs.GetInt("score")-2000));
			}
		if(PlayerPrefs.GetInt("vehicle"+2+"Unlock")!=1 && PlayerPrefs.GetInt("score")>=3000)
			{
			PlayerPrefs.SetInt("vehicle"+2+"Unlock",1);
			PlayerPrefs.SetInt("score",(PlayerPrefs.GetInt("score")-3000));
		}
		if(PlayerPrefs.GetInt("vehicle"+3+"Unlock")!=1 && PlayerPrefs.GetInt("score")>=4000)
		{
			PlayerPrefs.SetInt("vehicle"+3+"Unlock",1);
			PlayerPrefs.SetInt("score",(PlayerPrefs.GetInt("score")-4000));
		}
		if(PlayerPrefs.GetInt("vehicle"+4+"Unlock")!=1  && PlayerPrefs.GetInt("score")>=5000)
		{
			PlayerPrefs.SetInt("vehicle"+4+"Unlock",1);
			PlayerPrefs.SetInt("score",(PlayerPrefs.GetInt("score")-5000));
		}

		scoretext.text=PlayerPrefs.GetInt("score",0).ToString();

		MissionText.text = PlayerPrefs.GetInt("missionnum",0) + " / "  + 25;

	
		SetVehicleLock();
		SetMissionLocks();
		DefaultMissionSlection();
	
	}
	void DefaultMissionSlection()
	{
		// defaultmissions is indexed by vehiclenum, so it needs at least five entries for vehicles
		// 0 to 4.
		PlayerPrefs.SetString("mission",defaultmissions[vehiclenum]);
	}
	void SetVehicleLock()
	{
		if(PlayerPrefs.GetInt("vehicle"+vehiclenum+"Unlock")==1)
		{
			vehiclesLock.SetActive(false);
		}
		else
		{
			vehiclesLock.SetActive(true);
		}
	}
	void SetMissionLocks()
	{
		Missions.transform.GetChild(vehiclenum).gameObject.SetActive(true);
		// Each vehicle's mission group needs at least five children, each with an Animation and a
		// lock overlay as its child 0.
		for(int l=0;l<=4;l++)
		{
			Missions.transform.GetChild(vehiclenum).transform.GetChild(l).gameObject.GetComponent<Animation>().Play();
				// Across the four branches, mission l's overlay is shown when l is 1 or more and
				// "vehicle{n}mission{l}" is not 1, whatever the vehicle lock state. Mission 0's
				// overlay is always hidden.
				if(vehiclesLock.activeSelf && PlayerPrefs.GetInt("vehicle"+vehiclenum+"mission"+l)!=1 && l>=1)
				{
				Missions.transform.GetChild(vehiclenum).transform.GetChild(l).transform.GetChild(0).gameObject.SetActive(true);
				}
				else if(!vehiclesLock.activeSelf && PlayerPrefs.GetInt("vehicle"+vehiclenum+"mission"+l)!=1 && l>=1)
				{
					Missions.transform.GetChild(vehiclenum).transform.GetChild(l).transform.GetChild(0).gameObject.SetActive(true);
				}
				else if(vehiclesLock.activeSelf && PlayerPrefs.GetInt("vehicle"+vehiclenum+"mission"+l)==1 && l>=1)
				{
					Missions.transform.GetChild(vehiclenum).transform.GetChild(l).transform.GetChild(0).gameObject.SetActive(false);
				
				}
				else 
			{
				Missions.transform.GetChild(vehiclenum).transform.GetChild(l).transform.GetChild(0).gameObject.SetActive(false);
			}
		}
	}
	void Update () {
	}
	public void SetMission(string s)
	{
		sound.playClickSound();
		PlayerPrefs.SetString("mission",s);
	}

	public void Next()
	{
		Debug.Log("vehicle next : "+PlayerPrefs.GetInt("vehicle"));
		sound.playClickSound();
		if(!vehiclesLock.activeSelf)
		{
			// If more than one child is active, the last active index wins. If none is active,
			// "vehicle" keeps its earlier value.
			for(int h=0;h<vehicles.transform.childCount;h++)
			{
				if(vehicles.transform.GetChild(h).gameObject.activeSelf)
				{
						PlayerPrefs.SetInt("vehicle",h);
				}
			}
			loading.SetActive(true);
			Application.LoadLevel(Application.loadedLevel+1);
		}
	}

	public void Prev()
	{
		sound.playClickSound();
		Application.LoadLevel(Application.loadedLevel-1);
	}

	public void nextVehicle(){
		sound.playClickSound();
		selectMission=false;
		vehicles.transform.GetChild(vehiclenum).gameObject.SetActive(false);
		Missions.transform.GetChild(vehiclenum).gameObject.SetActive(false);
		vehiclenum++;
		// Moving past vehicle 4 wraps to 0, so vehicles needs at least five children. PrevVehicle
		// wraps -1 to 4 the same way.
		if(vehiclenum<=4)
		{
			vehicles.transform.GetChild(vehiclenum).gameObject.SetActive(true);
		}
		else
		{
			vehiclenum=0;
			vehicles.transform.GetChild(vehiclenum).gameObject.SetActive(true);
		}
		SetVehicleLock();
		SetMissionLocks();
		DefaultMissionSlection();
	}
	public void PrevVehicle(){
		sound.playClickSound();
		selectMission=false;
		vehicles.transform.GetChild(vehiclenum).gameObject.SetActive(false);
		Missions.transform.GetChild(vehiclenum).gameObject.SetActive(false);
		vehiclenum--;
		if(vehiclenum>=0)
		{
			vehicles.transform.GetChild(vehiclenum).gameObject.SetActive(true);
		}
		else
		{
			vehiclenum=4;
			vehicles.transform.GetChild(vehiclenum).gameObject.SetActive(true);
		}
		SetVehicleLock();
		SetMissionLocks();
		DefaultMissionSlection();
	}
}
