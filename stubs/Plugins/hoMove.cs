// Stand-in for the Simple Waypoint System's hoMove path walker: the path is not rebuilt, so the
// object moves straight forward at speed while not paused.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public float speed = 15;
	bool paused;

	public void ChangeSpeed (float value) => speed = value;
	public void Pause () => paused = true;
	public void Resume () => paused = false;

	void Update ()
	{
		if (!paused)
			transform.position = transform.position + transform.TransformDirection (Vector3.forward) * speed * Time.deltaTime;
	}
}
