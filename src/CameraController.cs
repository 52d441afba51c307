/*
 * Positions MainCam through its SmoothFollow component, using the children of the "CameraViews"
 * object under the car as anchors. ChangeCam cycles through five views. Views 1 and 5 use anchor
 * 0; view 5 turns it round and switches on the two cameras under it. RotateFreely restores the
 * view 1 setup and sets a flag, after which Update spins anchor 0. SetDefaultCamPos must run
 * first, because it fills the Cameras field that every other method reads.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {

	public GameObject MainCam;
	GameObject Cameras;
	
	
	bool start;

    /// <summary>
    /// Current view, from 1 to 5. It starts at 1, which matches the view that Start sets up.
    /// </summary>
    int cam =1;
	/// <summary>
	/// Set only by RotateFreely and never cleared in this class, so once it is set anchor 0 keeps
	/// spinning.
	/// </summary>
	bool rotate;
	Vector3 compos;
	
	// Use this for initialization
	void Start () {
		
		compos = new Vector3(0,2.5f,-2f);
		// Needs an object tagged "Maincar" with a child named "CameraViews" that has at least four
		// children.
		SetDefaultCamPos(GameObject.FindGameObjectWithTag("Maincar"));
	}
	
	public void SetDefaultCamPos(GameObject obj)
	{
		Cameras = obj.transform.FindChild("CameraViews").gameObject;
		MainCam.transform.GetComponent<UnityStandardAssets.Utility.SmoothFollow >().target = Cameras.transform.GetChild(0).transform;
		MainCam.transform.GetComponent<UnityStandardAssets.Utility.SmoothFollow >().distance = 3;
		MainCam.transform.GetComponent<UnityStandardAssets.Utility.SmoothFollow >().height = 1;
		
		
	}
	
	public void RotateFreely()
	{
		Debug.Log("freely");
		rotate = true;
		Debug.Log("freely");
		// Same settings as view 1. SmoothFollow places the camera behind the facing of its target,
		// so spinning anchor 0 swings the camera around the car.
		if(Cameras.transform.parent.tag=="Maincar")
		{
			Cameras.transform.GetChild(0).transform.localRotation = Quaternion.Euler(new Vector3(0,0,0));
			Cameras.transform.GetChild(0).transform.GetChild(0).GetComponent<Camera>().enabled = false;
			Cameras.transform.GetChild(0).transform.GetChild(1).GetComponent<Camera>().enabled = false;
			
			
			MainCam.transform.GetComponent<UnityStandardAssets.Utility.SmoothFollow >().target = Cameras.transform.GetChild(0).transform;
			MainCam.transform.GetComponent<UnityStandardAssets.Utility.SmoothFollow >().distance = 3;
			MainCam.transform.GetComponent<UnityStandardAssets.Utility.SmoothFollow >().height = 1;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		Debug.Log("freely : "+rotate);
		if(rotate)
		{
			
			Debug.Log("rotate");
			// Turns 60 degrees per second regardless of frame rate, so one full turn takes 6
			// seconds.
			Cameras.transform.GetChild(0).transform.Rotate(new Vector3(0,Time.deltaTime*60,0));
		}
	}
	
    public void ChangeCam()
    {
       // Wraps after the fifth view: from 5, cam becomes 6 and is reset to 1.
       cam++;
		
		if(cam>5)
		{
			cam = 1;
		}
		
		if(cam==1)
		{
			
			
			
			if(Cameras.transform.parent.tag=="Maincar")
			{
				
				
				Cameras.transform.GetChild(0).transform.localRotation = Quaternion.Euler(new Vector3(0,0,0));
				Cameras.transform.GetChild(0).transform.GetChild(0).GetComponent<Camera>().enabled = false;
				Cameras.transform.GetChild(0).transform.GetChild(1).GetComponent<Camera>().enabled = false;
				
				
				MainCam.transform.GetComponent<UnityStandardAssets.Utility.SmoothFollow >().target = Cameras.transform.GetChild(0).transform;
				MainCam.transform.GetComponent<UnityStandardAssets.Utility.SmoothFollow >().distance = 3;
				MainCam.transform.GetComponent<UnityStandardAssets.Utility.SmoothFollow >().height = 1;
			}
		}
		
		if(cam==2)
		{
			if(Cameras.transform.parent.tag=="Maincar")
			{
				
				// Views 2 to 4 each follow their own anchor, from index 1 to 3, at a shorter
				// distance and lower height than view 1. They leave anchor 0 as it is.
				MainCam.transform.GetComponent<UnityStandardAssets.Utility.SmoothFollow >().target = Cameras.transform.GetChild(1).transform;
				MainCam.transform.GetComponent<UnityStandardAssets.Utility.SmoothFollow >().distance = 1;
				MainCam.transform.GetComponent<UnityStandardAssets.Utility.SmoothFollow >().height = 0.2f;
			}
		}
		
		
		if(cam==3)
		{
			if(Cameras.transform.parent.tag=="Maincar")
			{
				
				MainCam.transform.GetComponent<UnityStandardAssets.Utility.SmoothFollow >().target = Cameras.transform.GetChild(2).transform;
				MainCam.transform.GetComponent<UnityStandardAssets.Utility.SmoothFollow >().distance = 2;
				MainCam.transform.GetComponent<UnityStandardAssets.Utility.SmoothFollow >().height = 0.5f;
			}
		}
		
		if(cam==4)
		{
			if(Cameras.transform.parent.tag=="Maincar")
			{
				
				MainCam.transform.GetComponent<UnityStandardAssets.Utility.SmoothFollow >().target = Cameras.transform.GetChild(3).transform;
				MainCam.transform.GetComponent<UnityStandardAssets.Utility.SmoothFollow >().distance = 2;
				MainCam.transform.GetComponent<UnityStandardAssets.Utility.SmoothFollow >().height = 0.5f;
			}
		}
		
		if(cam==5)
		{
			
			if(Cameras.transform.parent.tag=="Maincar")
			{
				
				// Anchor 0 is turned 180 degrees and its two cameras are enabled. View 1 undoes
				// both, so cycling on from view 5 restores the default.
				Cameras.transform.GetChild(0).transform.localRotation = Quaternion.Euler(new Vector3(0,180,0));
				Cameras.transform.GetChild(0).transform.GetChild(0).GetComponent<Camera>().enabled = true;
				Cameras.transform.GetChild(0).transform.GetChild(1).GetComponent<Camera>().enabled = true;
				
				
				MainCam.transform.GetComponent<UnityStandardAssets.Utility.SmoothFollow >().target = Cameras.transform.GetChild(0).transform;
				MainCam.transform.GetComponent<UnityStandardAssets.Utility.SmoothFollow >().distance = 3;
				MainCam.transform.GetComponent<UnityStandardAssets.Utility.SmoothFollow >().height = 1;
			}
			
		}
    }
	
}
