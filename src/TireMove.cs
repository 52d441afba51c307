/*
 * Spins the first four wheels one degree per frame around their local x axis.
 */
using UnityEngine;

public class TireMove : MonoBehaviour
{
public GameObject[] wheels;

	void Update ()
	{
		for (int i = 0; i < 4; i++) {
			wheels [i].transform.Rotate (Vector3.right *1f,Space.Self);
		}
	}
}
