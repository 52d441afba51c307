/*
 * Drives a traffic car forward and stops it behind other traffic. Each frame a 10-unit ray is cast
 * ahead from event_point. A hit on a collider tagged "Traffic" sets the hoMove speed to 0, and any
 * other hit or no hit sets it to 15. The wheels spin 15 degrees per frame while the speed is
 * positive.
 */
using UnityEngine;

public class TrafficManager : MonoBehaviour
{
	public Transform event_point;
	public GameObject[] wheels;
	Vector3 direction;
	hoMove moving;
	// Use this for initialization
	void Start ()
	{
		moving = GetComponent<hoMove> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		direction = event_point.TransformDirection (Vector3.forward);
		if (moving.speed > 0) {
			for (int i = 0; i < 4; i++) {
				wheels [i].transform.Rotate (Vector3.right * 15f, Space.Self);
			}
		}
		RaycastHit hit;
		if(Physics.Raycast(event_point.position,direction,out hit,10f))
		{
			Debug.DrawRay (event_point.position, direction, Color.red, 10f);
			if(hit.collider.tag=="Traffic")
			{
				moving.ChangeSpeed (0f);
			}
			else
			{
				moving.ChangeSpeed (15f);
			}

		}
		else
		{
			moving.ChangeSpeed (15f);
		}
	}
}
