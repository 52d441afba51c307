/*
 * Counts a minutes:seconds clock down from 09:59 every frame, writes it to the Text on text, and
 * calls TimeUp at 00:00.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
	public GameObject text;
	public GameCompleteScript gamecompscript;
	public float sec = 59f;
	public int min = 9;
	// Use this for initialization
	void Start ()
	{
		sec = 59;
		min = 9;
	}

	private void SetTime (int n)
	{
		Debug.Log ("second before : " + sec);
		// Carries into minutes at 59, not 60: sec 50 plus n 15 gives min+1 and sec 6.
		if (sec + n >= 59) {
			min = min + 1;
			sec = n + sec - 59;
		} else {
			sec = sec + n;
		}
		Debug.Log ("second after : " + sec);
	}
	// Update is called once per frame
	void Update ()
	{
		if (min == 0 && (int)sec == 0) {
			Debug.Log ("up");
			gamecompscript.TimeUp ();
		}
		if (sec > 0) {
			sec = sec - Time.deltaTime;
		}
		// Borrows a minute once whole seconds hit zero, so the display jumps from 01:01 straight
		// to 00:59.
		if ((int)sec == 0 && min > 0) {
			min--;
			sec = 59;
		}
		if (min > 0) {
			// Pads single-digit seconds: min 3, sec 5.7 casts to 5 and shows 03:05.
			if (sec < 10) {
				text.GetComponent<Text> ().text = "0" + min.ToString () + ":0" + ((int)sec).ToString ();
			} else {
				text.GetComponent<Text> ().text = "0" + min.ToString () + ":" + ((int)sec).ToString ();
			}
		} else if (min == 0) {
			if (sec < 10) {
				text.GetComponent<Text> ().text = "00:0" + ((int)sec).ToString ();
			} else {
				text.GetComponent<Text> ().text = "00:" + ((int)sec).ToString ();
			}
		}
	}

	IEnumerator StopShowScore (Image img)
	{
		yield return new WaitForSeconds (4);
		img.enabled = false;
	}
}
