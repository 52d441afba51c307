// Stand-in for the rewind-time plug-in: while recording it keeps the pose of every Rigidbody each
// frame, while rewinding it plays that record backwards, and it freezes (kinematic) and unfreezes
// the bodies.
using System.Collections.Generic;
using UnityEngine;

public class RewindManager : MonoBehaviour
{
	public static bool RewindStarted;
	static RewindManager instance;
	static bool rewinding;
	Dictionary<Rigidbody, Stack<(Vector3, Quaternion)>> record = new Dictionary<Rigidbody, Stack<(Vector3, Quaternion)>> ();

	/// <summary>Starts a new record in the loaded scene.</summary>
	public static void StartRecord ()
	{
		if (!instance)
			instance = new GameObject ("RewindManager").AddComponent<RewindManager> ();
		instance.record.Clear ();
		rewinding = false;
	}

	public static void StartRewind ()
	{
		rewinding = true;
		RewindStarted = true;
	}

	public static void StopRewind () => rewinding = false;

	public static void FreezeAll () => SetKinematic (true);
	public static void UnfreezeAll () => SetKinematic (false);

	static void SetKinematic (bool value)
	{
		foreach (Rigidbody body in FindObjectsOfType<Rigidbody> ())
			body.isKinematic = value;
	}

	void Update ()
	{
		foreach (Rigidbody body in FindObjectsOfType<Rigidbody> ()) {
			if (!record.TryGetValue (body, out var poses))
				record[body] = poses = new Stack<(Vector3, Quaternion)> ();
			if (!rewinding)
				poses.Push ((body.transform.position, body.transform.rotation));
			else if (poses.Count > 0)
				(body.transform.position, body.transform.rotation) = poses.Pop ();
		}
	}
}
