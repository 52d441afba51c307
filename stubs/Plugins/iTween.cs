// Stand-in for the iTween tweening plug-in: MoveTo along x only, which is all the scripts ask of it.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	float from, to, time, elapsed;
	bool local;
	string oncomplete;
	GameObject oncompletetarget;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>
	/// Moves target to "x" (local when "islocal") over "time" seconds, then sends "oncomplete" to
	/// "oncompletetarget".
	/// </summary>
	public static void MoveTo (GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.local = args["islocal"] is bool b && b;
		tween.from = tween.local ? target.transform.localPosition.x : target.transform.position.x;
		tween.to = (float)args["x"];
		tween.time = args["time"] is float t ? t : 1;
		tween.oncomplete = args["oncomplete"] as string;
		tween.oncompletetarget = args["oncompletetarget"] as GameObject ?? target;
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		float x = Mathf.Lerp (from, to, time > 0 ? elapsed / time : 1);
		if (local)
			transform.localPosition = new Vector3 (x, transform.localPosition.y, transform.localPosition.z);
		else
			transform.position = new Vector3 (x, transform.position.y, transform.position.z);
		if (elapsed >= time) {
			Destroy (this);
			if (oncomplete != null)
				oncompletetarget.SendMessage (oncomplete);
		}
	}
}
