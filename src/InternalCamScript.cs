/*
 * Each frame sets temp to the object tagged "Maincar" while its Rigidbody is not kinematic, and
 * otherwise to the object tagged "Trucks". Start resets the shared static camNum to 1 and fetches
 * the SoundManager from the "Game play Sound" object.
 */
using UnityEngine;

public class InternalCamScript : MonoBehaviour {

    public static int camNum = 1;
    
    public GameObject[] Cameras;
    public GameObject TargetVehicle;
    public GameObject intrnalCm;
    public GameObject driverfrontcam;
    public GameObject RightCam;
    public GameObject leftCam;
    public SoundManager sound1;

    private GameObject temp;

	// Use this for initialization
	void Start () {
        camNum = 1;
        sound1 = (SoundManager)GameObject.Find("Game play Sound").GetComponent("SoundManager");
	}
	
	// Update is called once per frame
	void Update () {
        // FindGameObjectWithTag returns null when nothing has the tag, so temp is null if neither
        // tag exists.
        if (GameObject.FindGameObjectWithTag("Maincar"))
        {
            if (!GameObject.FindGameObjectWithTag("Maincar").GetComponent<Rigidbody>().isKinematic)
            {
                temp = GameObject.FindGameObjectWithTag("Maincar");
            }
            else
            {
                temp = GameObject.FindGameObjectWithTag("Trucks");
            }
        }
        else
        {
            temp = GameObject.FindGameObjectWithTag("Trucks");
        }
	}


    public void IntercamEn()
    {
     
    }
 
	
}
