// Stand-in for Unity's Standard Assets SmoothFollow camera script: every frame it places its camera
// distance behind and height above the target, looking at it.
using UnityEngine;

namespace UnityStandardAssets.Utility
{
	public class SmoothFollow : MonoBehaviour
	{
		public Transform target;
		public float distance = 10, height = 5;

		void Update ()
		{
			if (!target)
				return;
			transform.position = target.position - target.TransformDirection (Vector3.forward) * distance + Vector3.up * height;
			transform.LookAt (target);
		}
	}
}
