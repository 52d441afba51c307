/*
 * On scene start, plays the objective dialogue animation, copies the saved "LevelNo" into the
 * static levelnumber and turns on this object's child for that level. DisableGo, started by
 * StartCountMethod, hides the fourth child of StartCount after a second, sets Constants.gameStart
 * and sets Time.timeScale back to 1. MoveTheLevelNumber, MoveBack and PlayObjectiveDialoge form an
 * iTween chain in which each tween names the next method as its oncomplete.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelManager1 : MonoBehaviour {

	public static int levelnumber = 0;
	public GameObject maincam;
	public GameObject StartCount;
	public GameObject names;
	public GameObject plan;

	public GameObject objectivedialoge;
	private int strtcount;
	public static bool play;
	public bool adjustCamDistance;
	private Image Sp;
	public SelectVehicle vehicle;

	IEnumerator DisableGo()
	{
		Debug.Log ("start count in disablego : "+strtcount);
	
		// WaitForSeconds counts scaled time, so this wait only ends while Time.timeScale is above
		// zero.
		yield return new WaitForSeconds(1);
		StartCount.transform.GetChild(3).gameObject.SetActive(false);
		
		Constants.gameStart = true;
		Time.timeScale = 1;
	}

	public IEnumerator StartCountMethod()
	{
		StartCoroutine(DisableGo());
		
		// DisableGo runs as its own coroutine; this one second passes alongside it and does not
		// wait for it.
		yield return new WaitForSeconds(1);
		
	}
	
	// Update is called once per frame
	void Update () {
	

	 
	}
	
	void Start()
	{
		objectivedialoge.GetComponent<Animation>().Play("dialogeAnimation");
		levelnumber = PlayerPrefs.GetInt("LevelNo");

		// Level n turns on child n-1, so LevelNo 3 turns on child 2. A value outside 1 to 10,
		// including 0 for a missing key, turns on no child.
		if(PlayerPrefs.GetInt("LevelNo")==1)
		{
			Debug.Log("1111111111111111");
		
			transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).gameObject.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("LevelNo")==2){
			transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).gameObject.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("LevelNo")==3){
			transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).gameObject.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("LevelNo")==4){
			transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).gameObject.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("LevelNo")==5){
			transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).gameObject.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("LevelNo")==6){
			transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).gameObject.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("LevelNo")==7){
			transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).gameObject.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("LevelNo")==8){
			transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).gameObject.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("LevelNo")==9){
			transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).gameObject.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("LevelNo")==10){
			transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).gameObject.SetActive(true);
		}
	}

	void MoveTheLevelNumber(){
		Debug.Log("level number move");
		Sp=GameObject.Find("Names").GetComponent<Image>();
		// The sprite path is built from the level number, e.g. "Names/l4" for level 4.
		// Resources.Load returns null when no such asset exists.
		var sprite=Resources.Load("Names/l"+PlayerPrefs.GetInt("LevelNo"), typeof(Sprite)) as Sprite;
		Sp.sprite=sprite;
		// The tween slides the image to local x 7.06 over 2.5 seconds. iTween then calls MoveBack
		// by name on this gameObject, so renaming that method breaks the chain.
		iTween.MoveTo(Sp.gameObject,iTween.Hash("x",7.06f ,"time",2.5f,"islocal",true,"oncomplete","MoveBack","oncompletetarget",this.gameObject));
	}

	void MoveBack(){
		iTween.MoveTo(Sp.gameObject,iTween.Hash("x",-800.9f ,"time",1f,"islocal",true,"oncomplete","PlayObjectiveDialoge","oncompletetarget",this.gameObject));
	}

	void PlayObjectiveDialoge(){
		Debug.Log("play animation of dialoge");
		objectivedialoge.GetComponent<Animation>().Play("dialogeAnimation");
	}
}
