/*
 * Routes the gameplay screen's buttons to the player's vehicle, the pause and menu flow, and
 * RewindManager. Start finds the object tagged "Maincar" and caches its VehicleStandardInput and
 * an optional brake-light object, and SetControllers can later swap these for another vehicle. The
 * driving buttons write forward, reverse, handbrake and steering values straight into that cached
 * input. The gear slider (1 forward, 0 reverse) decides which way the accelerate button drives,
 * and gearChange keeps two arrow images in step with it. Pausing sets Time.timeScale to 0, so each
 * way out of the pause dialog or scene reload sets it back to 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
public class GameController : MonoBehaviour {

	public GameObject pausedialog ,rateusdialoge;
	private EVP.VehicleStandardInput CarInput;
	public GameObject crasheddialoge, vehicle, rewindbtns ;
	public SmoothFollow smooth;
	public SoundManager sound1;
	public GameObject horn;
	GameObject backlights;
	public GameCompleteScript gamecond;
	public GameObject controllers;
	/// <summary>
	/// One control set per steering scheme; the index stored in EVP.VehicleStandardInput.controls
	/// picks which one is visible.
	/// </summary>
	public GameObject[] steerg_controls;
	public Slider my_gear_box ;
	public GameObject forward_image , backward_image;
	int gearno = 1;
	
	Transform[] wheelspos = new Transform[4];
	
	/// <summary>
	/// Shows only the control set at index val and hides all others; a val outside the array's
	/// range hides every set.
	/// </summary>
	void enableSteerControls(int val){
		for(int i=0;i<steerg_controls.Length;i++){
			if(i==val){
				steerg_controls[i].SetActive(true);
			}
			else{
				steerg_controls[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Loads both interstitials before Start; pausebtnClicked later shows the one with the GpEnd
	/// id.
	/// </summary>
	void Awake(){
		MoPubAds.loadAd (MoPubAds._interstitialOnSelectionId);
		MoPubAds.loadAd (MoPubAds._interstitialOnGpEndId);
	}
	// Use this for initialization
	void Start () {
		
		MoPubAds.hideBanner (MoPubAds._bannerAdUnitId);
		// Runs before the vehicle lookup so the arrow images match the slider's starting value.
		gearChange ();
		vehicle = GameObject.FindGameObjectWithTag ("Maincar");

		CarInput = (EVP.VehicleStandardInput)GameObject.FindGameObjectWithTag ("Maincar").GetComponent ("VehicleStandardInput");


		
		// backlights stays null when the car has no "Componets" child, which is why ApplyBreak and
		// RemoveBreak test it before use.
		if (GameObject.FindGameObjectWithTag ("Maincar").transform.FindChild ("Componets")) {
						backlights = GameObject.FindGameObjectWithTag ("Maincar").transform.FindChild ("Componets").transform.GetChild (0).gameObject;
				} 
		sound1 = GameObject.Find ("SoundManager").GetComponent <SoundManager> ();
		

		// The scheme is read from a static field set by Controls, so the last choice is restored
		// after a scene reload.
		enableSteerControls (EVP.VehicleStandardInput.controls);
				RewindManager.StartRecord ();

				
	}
	
	/// <summary>
	/// Takes over obj, the vehicle that SelectVehicle has just made the "Maincar", as Start takes
	/// the first one.
	/// </summary>
	public void SetControllers(GameObject  obj)
	{
		vehicle = obj;
		CarInput = obj.GetComponent<EVP.VehicleStandardInput> ();
		backlights = obj.transform.FindChild ("Componets") ? obj.transform.FindChild ("Componets").GetChild (0).gameObject : null;
	}

	
	// Update is called once per frame
	void Update () {
	}
		
	public void GearForward (){	
				sound1.playClickSound ();
	}
	public void GearNeutral (){
				sound1.playClickSound ();
	}
	public void GearBack (){
				sound1.playClickSound ();
	}
	public void ApplyBreak(){
		// Clears both pedals before pulling the handbrake, so a held accelerate button does not
		// keep driving the car.
		CarInput.reverseInput = 0;
		CarInput.forwardInput = 0;
		CarInput.handbrakeInput = 1;


		if(backlights != null)
		{
		backlights.SetActive (true);
		}
				
		}
		
	public void RemoveBreak(){
		if(backlights != null)
			{
				backlights.SetActive (false);
			}
		CarInput.handbrakeInput = 0;
	}
	public void ReverseStart()
	{

	}		
	public void ReverseStop()
	{
	}
	public void AccelerationStart()
	{
		
	}
	public void AccelerationStop()
	{
	}


	public void right(float val){
		CarInput.move_right_left = Mathf.Lerp (CarInput.move_right_left, val, 0.5f);
		CarInput.move_right_left = val;
	}
	public void Headlights()
	{

	}
	/// <summary>
	/// rateuscounter stops at 2. For example, after two pauses MainMenubtnClicked sees 2, opens the
	/// rate dialog instead of loading scene 0, and resets the counter to 0.
	/// </summary>
	public void pausebtnClicked (){
				if (Constants.rateuscounter < 2) {
						Constants.rateuscounter++;
				}
				Constants.gamePause = true;
				MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
				pausedialog.SetActive (true);
				sound1.playClickSound ();
				// A time scale of 0 also stalls physics and scaled waits such as the one in
				// unfreeze, until a resume or reload sets it back to 1.
				Time.timeScale = 0;
				
		}
	
	public void ResumebtnClicked (){
		pausedialog.SetActive (false);
		sound1.playClickSound ();
		Time.timeScale = 1;
		
	}
	
	public void PauseRestartbtnClicked (){
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
		sound1.playClickSound ();
		
	}
		
	public void RestartbtnClicked (){
		
		
		sound1.playClickSound ();
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
		
	}
	
	public void MainMenubtnClicked (){
		
		
		sound1.playClickSound ();
				if (Constants.rateuscounter == 2) {
						rateusdialoge.SetActive (true);
						Time.timeScale = 1;
						Constants.rateuscounter = 0;
				} else {
						Time.timeScale = 1;
						Application.LoadLevel (0);
				}

		
	}
	
	public void NextLevelBtnClicked(){
		sound1.playClickSound ();
		Time.timeScale = 1;
		if(PlayerPrefs.GetInt ("LevelNo") <= 10)
		Application.LoadLevel (Application.loadedLevel - 1);
		
	}
	
	public void hornclicked (){
		sound1.hornSound ();
		
	}
	public void crossbtn(){
		crasheddialoge.SetActive (false);
		gamecond.LevelFail ();
	}
	/// <summary>
	/// unfreeze clears RewindStarted after 9 seconds of scaled time, so that wait does not advance
	/// while the game is paused.
	/// </summary>
	public void startrewind (){
		RewindManager.UnfreezeAll ();		
		RewindManager.StartRewind ();
		StartCoroutine (unfreeze ());
	}

		IEnumerator unfreeze(){
		yield return new WaitForSeconds (9f);
		RewindManager.RewindStarted = false;
		}
		public void startrewindpause (){
		RewindManager.FreezeAll ();		
					RewindManager.StopRewind ();
		}

	
	/// <summary>
	/// Child 1 of rewindbtns is shown here, and Playbtn hides it again and shows child 0.
	/// </summary>
	public void StartRewindBtnClick(){
		rewindbtns.transform.GetChild (1).gameObject.SetActive (true);
		crasheddialoge.SetActive (false);
		rewindbtns.SetActive (true);
		controllers.SetActive (false);
	}
	public void Playbtn(){
		checkObstackle.done = false;
		controllers.SetActive (true);
		rewindbtns.SetActive (false);
		rewindbtns.transform.GetChild (0).gameObject.SetActive (true);
		rewindbtns.transform.GetChild (1).gameObject.SetActive (false);
		RewindManager.StopRewind ();
		vehicle.GetComponent<EVP.VehicleStandardInput>().ApplyBrake ();
		vehicle.GetComponent<EVP.RigidbodyPause>().pause = false;
		smooth.target =  vehicle.transform.GetChild(0).transform;
		// Resets the four wheel meshes, which needs a "Tyre" child with at least four children
		// that each have a child. On most vehicles the first two wheels (i 0 and 1) get rotation
		// (0,270,180) and the other two (0,90,0). "Monster Truck" gets (0,0,0) on all four.
		for(int i= 0 ;i<=3;i++){

						if (vehicle.name != "Monster Truck") {
								if (i <= 1) {
										vehicle.transform.FindChild ("Tyre").transform.GetChild (i).GetChild (0).transform.localPosition = new Vector3 (0, 0, 0);
										vehicle.transform.FindChild ("Tyre").transform.GetChild (i).GetChild (0).transform.localRotation = Quaternion.Euler (0, 270, 180);
								} else {
					
										vehicle.transform.FindChild ("Tyre").transform.GetChild (i).GetChild (0).transform.localPosition = new Vector3 (0, 0, 0);
										vehicle.transform.FindChild ("Tyre").transform.GetChild (i).GetChild (0).transform.localRotation = Quaternion.Euler (0, 90, 0);
								}
						} else {
								vehicle.transform.FindChild ("Tyre").transform.GetChild (i).GetChild (0).transform.localPosition = new Vector3 (0, 0, 0);
								vehicle.transform.FindChild ("Tyre").transform.GetChild (i).GetChild (0).transform.localRotation = Quaternion.Euler (0, 0, 0);
					
						}
				}
	}
	
	public void btnDown(){
		// Only a slider value of exactly 1 or 0 sets the pedals; any other value leaves them as
		// they were.
		if(my_gear_box.value == 1) {
			CarInput.forwardInput = 1f;
			CarInput.reverseInput = 0f;
		}
		else if(my_gear_box.value == 0) {
			CarInput.forwardInput = 0f;
			CarInput.reverseInput = 1f;
		}
	}

	public void btnUp(){
		CarInput.forwardInput = 0f;
		CarInput.reverseInput = 0f;
	}
	public void gearChange(){
		if(my_gear_box.value == 1) {
			forward_image.SetActive(true);
			backward_image.SetActive(false);
		}
		else { 
			forward_image.SetActive(false);
			backward_image.SetActive(true);
		}
	}
	/// <summary>
	/// name must be "Rewind", "Play" or "Freeze"; any other string does nothing.
	/// </summary>
	public void btnEvents(string name){
		if(name == "Rewind"){
			RewindManager.UnfreezeAll ();		
			RewindManager.StartRewind ();
		}
		else if(name == "Play"){
			RewindManager.StopRewind ();
		}
		else if (name == "Freeze"){
			RewindManager.StopRewind ();
			RewindManager.FreezeAll ();
		}
	}

	public void Controls(int val){
		sound1.playClickSound ();
		// Stored in the static field that Start reads, so the choice lasts across scene reloads.
		EVP.VehicleStandardInput.controls = val;
		enableSteerControls (val);
	}
	
}
