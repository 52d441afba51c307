/*
 * Tracks whether the player's car overlaps all four bay markers, tagged park1 to park4. While it
 * does, Update fills a UI progress image. When the image is full, the bay flags are cleared and
 * arrow.SetParking is called. Leaving any marker resets the fill. Hitting a car tagged TrafficCar
 * frees the camera, hides the controls and fails the level six seconds later.
 */
using UnityEngine;
using System.Collections;

public class PerfectParking : MonoBehaviour
{



	public bool park1;
	public bool park2;
	public bool park3;
	public bool park4;
	public CameraController camcontrol;
	public GameObject text;
	public GameCompleteScript gamecond;
	public SoundManager sound;
	bool done = false;
	public ArrowTarget arrow;
	bool parkingstart;
	bool done1;
	public GameObject controls;
	public GameObject parkingimage;
	int count = 3;

	void Start ()
	{
		
	}

	IEnumerator checkParkingDelay()
	{
		yield return new WaitForSeconds (1.0f);
	}
	// Update is called once per frame
	void Update ()
	{
		
			
			

			// done keeps the fill from re-arming while the car stays in the bay. Any bay exit
			// clears it, which holds the fill until all four bays are touched again.
			if (park1 && park2 && park3 && park4 && !done) {
				done = true;
				parkingstart = true;
			}
			if (parkingstart && done) {
				
				// Each frame adds 0.01, so the bar fills in about 100 frames. The Image clamps
				// fillAmount to 1, which lets the equality test below match.
				if (parkingimage.GetComponent<UnityEngine.UI.Image> ().fillAmount <= 1) {
					parkingimage.GetComponent<UnityEngine.UI.Image> ().fillAmount += 0.01f;
				}	
			} 

			// done1 is never cleared, so completion fires once for the life of this component. The
			// flags and fill are cleared, so the markers have to be touched again.
			if (!done1 && parkingimage.GetComponent<UnityEngine.UI.Image> ().fillAmount == 1) {
				done1 = true;
				parkingstart = false;
				park1 = false;
				park2 = false;
				park3 = false;
				park4 = false;
				parkingimage.GetComponent<UnityEngine.UI.Image> ().fillAmount = 0;
				arrow.SetParking ();
			}
	}


	void OnTriggerStay (Collider coll)
	{
		Debug.Log ("other collider tag : "+coll.gameObject.tag);
		// A flag is set on every physics step while the car overlaps a marker. Only OnTriggerExit
		// or completion clears it.
		if (coll.gameObject.tag == "park1") {
			park1 = true;
		}
		if (coll.gameObject.tag == "park2") {
			park2 = true;
		}
		if (coll.gameObject.tag == "park3") {
		
			park3 = true;
		}
		if (coll.gameObject.tag == "park4") {
			park4 = true;
		}
	}

	void OnTriggerExit (Collider coll)
	{
		if (coll.gameObject.tag == "park1") {
			park1 = false;
			done = false;
			count = 3;
			// Leaving any single marker empties the progress bar at once.
			parkingimage.GetComponent<UnityEngine.UI.Image> ().fillAmount = 0;
			text.SetActive (false);
			StopAllCoroutines ();
		}
		if (coll.gameObject.tag == "park2") {
			park2 = false;
			done = false;
			count = 3;
			parkingimage.GetComponent<UnityEngine.UI.Image> ().fillAmount = 0;
			text.SetActive (false);
			StopAllCoroutines ();
		}
		if (coll.gameObject.tag == "park3") {
			park3 = false;
			done = false;
			count = 3;
			parkingimage.GetComponent<UnityEngine.UI.Image> ().fillAmount = 0;
			text.SetActive (false);
			StopAllCoroutines ();
		}
		if (coll.gameObject.tag == "park4") {
			park4 = false;
			done = false;
			count = 3;
			parkingimage.GetComponent<UnityEngine.UI.Image> ().fillAmount = 0;
			text.SetActive (false);
			StopAllCoroutines ();
		}
	}

	void OnCollisionEnter (Collision coll)
	{
		if (coll.gameObject.tag == "TrafficCar") {
			camcontrol.RotateFreely ();
			sound.playCollision();
			controls.SetActive (false);
			// Run on gamecond, so that a bay exit (StopAllCoroutines) cannot cancel the level fail.
			gamecond.StartCoroutine (gameover());
		}
	}

	IEnumerator gameover()
	{
		yield return new WaitForSeconds(6f);
		gamecond.LevelFail ();
	}

	void OnTriggerEnter (Collider coll)
	{
		if (coll.gameObject.tag == "TrafficCar") {
		}
	}
}
