// Stand-in for the Unity engine's built-in components and assets: colliders, rigidbodies, cameras,
// audio, animation and sprites. Nothing is simulated, rendered or heard: each play is logged.
namespace UnityEngine
{
	/// <summary>A box of the given size about the object's position, for Physics.Raycast.</summary>
	public class Collider : Component
	{
		public Vector3 size = Vector3.one;
	}

	public class Collision
	{
		public GameObject gameObject { get; }

		public Collision (GameObject other) { gameObject = other; }
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Camera : Behaviour
	{
		public static Camera main => GameObject.FindGameObjectWithTag ("MainCamera")?.GetComponent<Camera> ();

		/// <summary>
		/// A screen point is taken as an offset across the camera's view, one world unit a pixel;
		/// the ray runs along the camera's forward.
		/// </summary>
		public Ray ScreenPointToRay (Vector3 position) =>
			new Ray (transform.position + transform.rotation * new Vector3 (position.x, position.y, 0), transform.TransformDirection (Vector3.forward));
	}

	public class AudioClip : Object
	{
		public AudioClip (string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play () => Debug.Log ("Audio: " + name + " plays " + clip);
		public void Stop () => Debug.Log ("Audio: " + name + " stops " + clip);
		public void PlayOneShot (AudioClip clip) => Debug.Log ("Audio: " + name + " plays once " + clip);
	}

	public class Animation : Behaviour
	{
		public bool Play () => Play ("its default clip");

		public bool Play (string animation)
		{
			Debug.Log ("Animation: " + name + " plays " + animation);
			return true;
		}
	}

	public class Animator : Behaviour
	{
		public void SetBool (string parameter, bool value) => Debug.Log ("Animator: " + name + " sets " + parameter + " " + value);
	}

	public class Sprite : Object
	{
	}

	/// <summary>Only for the fields the scripts declare; their calls are under UNITY_ANDROID.</summary>
	public class AndroidJavaClass
	{
	}

	public class AndroidJavaObject
	{
	}
}
