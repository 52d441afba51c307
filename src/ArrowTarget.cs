/*
 * Points this arrow at the current parking target of the current level and ends the level when no
 * targets remain. The level's target container is the child of levelmanager at index LevelNo minus
 * one, and its first child is always the current target. Each frame Update activates that target
 * and turns the arrow toward it. SetParking records a completed parking, picks the vehicle for the
 * next stage and destroys the reached target. Once the container is empty, Update runs the end
 * sequence once: the camera spins, controls hide, and LevelComp follows six seconds later. All of
 * this only happens while the parent is tagged "Maincar".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArrowTarget : MonoBehaviour {

	/// <summary>
	/// levelmanager has one child per level; the children of a level child are its parking targets,
	/// handled in order from index 0.
	/// </summary>
	public GameObject parking, levelmanager;
	public SelectVehicle vehicle;

	public GameCompleteScript gamecond;
	public CameraController camcontroller;

	public GameObject controls;

	/// <summary>
	/// Set when the last target is gone, so the end sequence starts only once even though Update
	/// keeps seeing zero targets.
	/// </summary>
	bool done;
	
	// Use this for initialization
	void Start () {
		
		// LevelNo must be between 1 and levelmanager's child count, or GetChild throws here and in
		// every other method.
		Debug.Log("child count : " + levelmanager.transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).childCount);
	}

	void VehicleSelection()
	{
		// Maps the level and the parking count to a vehicle index. For example, on level 3 the
		// first parking makes parkingpointnumber 1, which selects vehicle 7. Any pair not listed,
		// such as level 2 with point 2, selects nothing.
		if(PlayerPrefs.GetInt("LevelNo") == 1)
		{
			if(Constants.parkingpointnumber == 1)
			{
				vehicle.SeLectVehicle(8);
			}
			else if(Constants.parkingpointnumber == 2)
			{
				Debug.Log("select vehicle");
				vehicle.SeLectVehicle(6);
			}
		}
		else if(PlayerPrefs.GetInt("LevelNo") == 2)
		{
			if(Constants.parkingpointnumber == 1)
			{
				vehicle.SeLectVehicle(1);
			}
		}
		else if(PlayerPrefs.GetInt("LevelNo") == 3)
		{
			if(Constants.parkingpointnumber == 1)
			{
				vehicle.SeLectVehicle(7);
			}
			else if(Constants.parkingpointnumber == 2)
			{
				vehicle.SeLectVehicle(2);
			}
		}
		else if(PlayerPrefs.GetInt("LevelNo") == 4)
		{
			if(Constants.parkingpointnumber == 1)
			{
				vehicle.SeLectVehicle(5);
			}
		}
		else if(PlayerPrefs.GetInt("LevelNo") == 5)
		{
			if(Constants.parkingpointnumber == 1)
			{
				vehicle.SeLectVehicle(8);
			}
			else if(Constants.parkingpointnumber == 2)
			{
				vehicle.SeLectVehicle(0);
			}
		}
		else if(PlayerPrefs.GetInt("LevelNo") == 6)
		{
			if(Constants.parkingpointnumber == 1)
			{
				vehicle.SeLectVehicle(3);
			}
			else if(Constants.parkingpointnumber == 2)
			{
				vehicle.SeLectVehicle(6);
			}
		}
		else if(PlayerPrefs.GetInt("LevelNo") == 7)
		{
			
			if(Constants.parkingpointnumber == 1)
			{
				vehicle.SeLectVehicle(9);
			}
			else if(Constants.parkingpointnumber == 2)
			{
				vehicle.SeLectVehicle(1);
			}
		}
		else if(PlayerPrefs.GetInt("LevelNo") == 8)
		{
			if(Constants.parkingpointnumber == 1)
			{
				vehicle.SeLectVehicle(8);
			}
			else if(Constants.parkingpointnumber == 2)
			{
				vehicle.SeLectVehicle(1);
			}
		}
		else if(PlayerPrefs.GetInt("LevelNo") == 9)
		{
			if(Constants.parkingpointnumber == 1)
			{
				vehicle.SeLectVehicle(7);
			}
			else if(Constants.parkingpointnumber == 2)
			{
				vehicle.SeLectVehicle(3);
			}
		}
		else if(PlayerPrefs.GetInt("LevelNo") == 10)
		{
			if(Constants.parkingpointnumber == 1)
			{
				vehicle.SeLectVehicle(1);
			}
			else if(Constants.parkingpointnumber == 2)
			{
				vehicle.SeLectVehicle(2);
			}
		}
	}

	public void SetParking()
	{
		if(this.transform.parent.tag == "Maincar")
		{
			// The count is raised before the lookup, so VehicleSelection sees the number of
			// parkings completed including this one.
			Constants.parkingpointnumber++;
			VehicleSelection();
			
			// Destroy takes effect at the end of the frame, so on the next frame Update finds the
			// following target at index 0. The count check keeps GetChild(0) from throwing on an
			// empty level.
			if(levelmanager.transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).transform.childCount > 0)
				Destroy(levelmanager.transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).transform.GetChild(0).gameObject);
		}
		
		
	}

	IEnumerator gameover()
	{
		// WaitForSeconds uses scaled time, so LevelComp runs six game seconds after the end
		// sequence starts while the camera spins.
		yield return new WaitForSeconds(6);
		//game completion code
		gamecond.LevelComp();
	}
	// Update is called once per frame
	void Update () {
		if(this.transform.parent.tag == "Maincar")
		{
			// Later targets may start inactive, so each one is switched on when it becomes first
			// in line.
			if(levelmanager.transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).childCount > 0 && levelmanager.transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).transform.GetChild(0).gameObject.activeSelf == false)
			{
				levelmanager.transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).transform.GetChild(0).gameObject.SetActive(true);
			}

			// An empty container means every target has been reached.
			if(levelmanager.transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).childCount == 0 && done == false)
			{
				//end 
				Debug.Log("Level Over");
				done = true;
				camcontroller.RotateFreely();
				controls.SetActive(false);
				StartCoroutine(gameover());
			}
			else if(levelmanager.transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).childCount > 0)
			{
				this.transform.LookAt(levelmanager.transform.GetChild(PlayerPrefs.GetInt("LevelNo")-1).transform.GetChild(0).transform);
			}
		}

	}
}
