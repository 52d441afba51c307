using UnityEngine;

/// <summary>
/// Sits on an obstacle. The first hit by the car tagged "Maincar" shows the crash dialog; done is
/// cleared again when the crash ends (LevelComp, LevelFail, TimeUp or Playbtn).
/// </summary>
public class checkObstackle : MonoBehaviour {

	public static bool done;
	public GameCompleteScript gamecond;

	void OnCollisionEnter (Collision coll)
	{
		if (coll.gameObject.tag == "Maincar" && !done) {
			done = true;
			gamecond.Crashed ();
		}
	}
}
