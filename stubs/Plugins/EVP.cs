// Stand-in for the Edy's Vehicle Physics plug-in (EVP): the vehicle's input fields and the
// rigidbody pause that the scripts set. The vehicle physics itself is not rebuilt: the inputs drive
// nothing here.
using UnityEngine;

namespace EVP
{
	public class VehicleStandardInput : MonoBehaviour
	{
		/// <summary>The steering control chosen in the menus: 0 wheel, 1 buttons, 2 tilt.</summary>
		public static int controls;

		public float forwardInput, reverseInput, handbrakeInput, move_right_left;

		/// <summary>Lets go of both pedals and pulls the handbrake.</summary>
		public void ApplyBrake ()
		{
			forwardInput = 0;
			reverseInput = 0;
			handbrakeInput = 1;
		}
	}

	/// <summary>While pause is set, the object's Rigidbody is kinematic.</summary>
	public class RigidbodyPause : MonoBehaviour
	{
		public bool pause;
		bool paused;

		void Update ()
		{
			if (pause != paused)
				GetComponent<Rigidbody> ().isKinematic = paused = pause;
		}
	}
}
