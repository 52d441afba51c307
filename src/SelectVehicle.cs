/*
 * Places the scene's vehicles for the saved level and moves the "Maincar" tag between them. Start
 * reads "LevelNo" once and runs one branch. Levels 1 through 9 each move two or three entries of
 * vehicles to fixed positions and headings, and any other value leaves the scene layout untouched.
 * SeLectVehicle and NextVehicle both index vehicles directly. Index 9 is used, so the array needs
 * at least ten entries.
 */
using UnityEngine;

public class SelectVehicle : MonoBehaviour
{
	public GameObject[] vehicles;
	public static int vehiclenumber=0;
	public CameraController camcontrol;
	public GameController gamecontrol;
	// Use this for initialization
	void Start ()
	{

        if (PlayerPrefs.GetInt("LevelNo") == 1)
        {

            // Level 1 repositions vehicles 3, 8 and 6. A yaw of -90 turns a vehicle's forward to
            // world -x, 90 turns it to +x, and 0 leaves it along +z.
            vehicles[3].transform.position = new Vector3(-64.59f, -29f, -54.33f);
            vehicles[3].transform.rotation = Quaternion.Euler(new Vector3(0, -90, 0));

            vehicles[8].transform.position = new Vector3(111.1f, -29f, -58.72f);
            vehicles[8].transform.rotation = Quaternion.Euler(new Vector3(0, -90, 0));

            vehicles[6].transform.position = new Vector3(-113.14f, -29f, 140.4f);
            vehicles[6].transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
        }
        else if (PlayerPrefs.GetInt("LevelNo") == 2)
        {

            // The same vehicle can appear in several levels with different spots. Only the branch
            // for the saved level runs, so the positions never conflict.
            vehicles[0].transform.position = new Vector3(2.91f, -29f, 163.4f);
            vehicles[0].transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));

            vehicles[1].transform.position = new Vector3(-107.03f, -29f, 57.46f);
            vehicles[1].transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));

        }
        else if (PlayerPrefs.GetInt("LevelNo") == 3)
        {

            // Level 3 moves vehicles 7, 9 and 2. Vehicle 9 is placed at a different height from
            // the other two.
            vehicles[7].transform.position = new Vector3(-24.6f, -29f, 32.82f);
            vehicles[7].transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));

            vehicles[9].transform.position = new Vector3(-53.24f, -22.98f, 35.98f);
            vehicles[9].transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));

            vehicles[2].transform.position = new Vector3(-91.97f, -29f, 132.55f);
            vehicles[2].transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));

        }
        else if (PlayerPrefs.GetInt("LevelNo") == 4)
        {

            vehicles[4].transform.position = new Vector3(4.7f, -29f, 58.28f);
            vehicles[4].transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));

            vehicles[5].transform.position = new Vector3(-81.38f, -29f, -41.5f);
            vehicles[5].transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));

        }
        else if (PlayerPrefs.GetInt("LevelNo") == 5)
        {

            // Level 5 reuses vehicles 6, 8 and 0 with new positions. Vehicle 8 keeps the -90 yaw
            // it had in level 1.
            vehicles[6].transform.position = new Vector3(-92.7f, -29f, 104.79f);
            vehicles[6].transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));

            vehicles[8].transform.position = new Vector3(19.9f, -22.98f, -181f);
            vehicles[8].transform.rotation = Quaternion.Euler(new Vector3(0, -90, 0));

            vehicles[0].transform.position = new Vector3(2.91f, -29f, 107.91f);
            vehicles[0].transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));

        }
        else if (PlayerPrefs.GetInt("LevelNo") == 6)
        {

            vehicles[1].transform.position = new Vector3(-26.88f, -29f, 83.8f);
            vehicles[1].transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));

            vehicles[3].transform.position = new Vector3(21.3f, -22.98f, 108.25f);
            vehicles[3].transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));

            vehicles[6].transform.position = new Vector3(-20.99f, -29f, -18.38f);
            vehicles[6].transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));

        }
        else if (PlayerPrefs.GetInt("LevelNo") == 7)
        {

            vehicles[5].transform.position = new Vector3(141.8f, -29f, -41.5f);
            vehicles[5].transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));

            vehicles[9].transform.position = new Vector3(-105.62f, -22.98f, 83.8f);
            vehicles[9].transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));

            vehicles[1].transform.position = new Vector3(89.32f, -29f, 131.77f);
            vehicles[1].transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));

        }
        else if (PlayerPrefs.GetInt("LevelNo") == 8)
        {

            vehicles[4].transform.position = new Vector3(-51f, -29f, 35.83f);
            vehicles[4].transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));

            vehicles[8].transform.position = new Vector3(-87.6f, -22.98f, 132.26f);
            vehicles[8].transform.rotation = Quaternion.Euler(new Vector3(0, -90, 0));

            vehicles[1].transform.position = new Vector3(-83f, -29f, 40.58f);
            vehicles[1].transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));

        }
        else if (PlayerPrefs.GetInt("LevelNo") == 9)
        {

            // Level 9 is the last branch. Levels above 9 get no repositioning.
            vehicles[2].transform.position = new Vector3(-92f, -29f, 41f);
            vehicles[2].transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));

            vehicles[7].transform.position = new Vector3(-57.98f, -22.98f, -41.46f);
            vehicles[7].transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));

            vehicles[3].transform.position = new Vector3(21.3f, -29f, 181.48f);
            vehicles[3].transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));

        }
    }
	// Update is called once per frame
	void Update ()
	{

	}
	/// <summary>
	/// Only one vehicle carries the "Maincar" tag: the previous one is untagged first. -1 in
	/// Constants.Activevehcilenum means no vehicle has been chosen yet. The camera and the controls
	/// follow the new vehicle.
	/// </summary>
	public void SeLectVehicle(int i)
	{
		// The previous vehicle loses its tag but stays active, so earlier choices remain visible
		// in the scene.
		if (Constants.Activevehcilenum != -1)
		{
			vehicles [Constants.Activevehcilenum].tag = "Untagged";
		}
		Debug.Log ("VEHICLE NUM : " + i);
		vehicles [i].tag = "Maincar";
		vehicles [i].SetActive (true);
		Constants.Activevehcilenum = i;
		// Both the camera and the controllers receive the same vehicles[i] object.
		camcontrol.SetDefaultCamPos (vehicles [Constants.Activevehcilenum]);
		gamecontrol.SetControllers (vehicles [i]);
	}

	/// <summary>
	/// Moves the "Maincar" tag to the next index and wraps from 9 to 0. It does not activate the
	/// vehicle, update Constants.Activevehcilenum, or move the camera or controls. vehiclenumber is
	/// static, so every instance shares it.
	/// </summary>
	public void NextVehicle()
	{
		vehicles [vehiclenumber].tag = "Untagged";
		vehiclenumber++;
		if (vehiclenumber > 9)
			vehiclenumber = 0;
		vehicles [vehiclenumber].tag = "Maincar";

	}

}
