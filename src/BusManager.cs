/*
 * Each frame, casts a 3-unit ray forward from event_point and pauses the hoMove when the first hit
 * is tagged "Traffic". Any other hit, or no hit, resumes it, so Pause or Resume is called on every
 * frame.
 */
using UnityEngine;

public class BusManager : MonoBehaviour
{
	public Transform event_point;
	Vector3 direction;
	public hoMove moving;
	
	
	bool ispause;
	
	// Use this for initialization
	void Start ()
	{
		Debug.Log("ggggg");
	}
	
	// Update is called once per frame
	void Update ()
	{
		direction = event_point.TransformDirection(Vector3.forward);
		RaycastHit hit;
		if (Physics.Raycast(event_point.position, direction, out hit, 3.0f))
		{
			// The debug line is one unit long, because that is the length of direction, and it
			// stays visible for 3 seconds.
			Debug.DrawRay(event_point.position, direction, Color.red, 3.0f);
		
			
			if(hit.collider.tag == "Traffic")
			{
				moving.Pause();
				Debug.Log("Pause "+this.gameObject.name + "   "+hit.collider.tag + "    "+hit.collider.name);
				
			}
			else
			{
				Debug.Log("1 resume"+this.gameObject.name + "   "+hit.collider.tag + "    "+hit.collider.name);
				moving.Resume();
			}
		
		}
		else
		{
			Debug.Log("2 resume"+this.gameObject.name);
			moving.Resume();
		
		}
		
		
		
	}
	
	
}
