// Stand-in for the Unity engine's scene objects: game objects, components, transforms and
// MonoBehaviours with their coroutines, invokes and messages. Engine.cs runs them frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>Takes effect at the end of the frame, as in Unity.</summary>
		public static void Destroy (Object obj) => Engine.destroyQueue.Add (obj);

		/// <summary>The first one on an active object of the loaded scene, or with includeInactive on any.</summary>
		public static T FindObjectOfType<T> (bool includeInactive = false) => FindObjectsOfType<T> (includeInactive).FirstOrDefault ();

		public static T[] FindObjectsOfType<T> (bool includeInactive = false) =>
			Engine.AllObjects ().Where (g => includeInactive || g.activeInHierarchy).SelectMany (g => g.components).OfType<T> ().ToArray ();

		/// <summary>A destroyed object counts as false, as in Unity.</summary>
		public static implicit operator bool (Object o) => (object)o != null && !o.destroyed;

		public override string ToString () => name;
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject (string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			Engine.roots.Add (transform);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Deactivating only clears the flag here, whereas Unity also calls OnDisable on the
		/// object's enabled behaviours.
		/// </summary>
		public void SetActive (bool value)
		{
			active = value;
			if (value)
				Engine.AwakeAll (this);
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public Component GetComponent (string type) => components.FirstOrDefault (c => c.GetType ().Name == type);

		public T AddComponent<T> () where T : Component, new ()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			if (activeInHierarchy)
				Engine.AwakeAll (this);
			return c;
		}

		/// <summary>
		/// Only a whole name matches here; Unity's Find also takes a path with slashes through the
		/// hierarchy.
		/// </summary>
		public static GameObject Find (string name) => Engine.AllObjects ().FirstOrDefault (g => g.activeInHierarchy && g.name == name);
		public static GameObject FindGameObjectWithTag (string tag) => Engine.AllObjects ().FirstOrDefault (g => g.activeInHierarchy && g.tag == tag);

		/// <summary>
		/// Calls the named method, public or private, on every MonoBehaviour of this object; one that
		/// returns IEnumerator is started as a coroutine.
		/// </summary>
		public void SendMessage (string method, object value = null)
		{
			object[] args = value == null ? new object[0] : new[] { value };
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToArray ())
				if (Engine.Call (b, method, args) is IEnumerator routine)
					b.StartCoroutine (routine);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		public Component GetComponent (string type) => gameObject.GetComponent (type);
		public void SendMessage (string method, object value = null) => gameObject.SendMessage (method, value);
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent {
			get => parentTransform;
			// Reparenting keeps localPosition and localRotation here, so the world pose changes,
			// whereas Unity's parent setter keeps the world pose.
			set {
				(parentTransform == null ? Engine.roots : parentTransform.children).Remove (this);
				parentTransform = value;
				(value == null ? Engine.roots : value.children).Add (this);
			}
		}

		public int childCount => children.Count;
		public Transform GetChild (int index) => children[index];
		public Transform FindChild (string name) => children.FirstOrDefault (c => c.name == name);

		public Vector3 position {
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation {
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value;
		}

		public void Rotate (Vector3 eulers, Space relativeTo = Space.Self)
		{
			if (relativeTo == Space.Self)
				localRotation = localRotation * Quaternion.Euler (eulers);
			else
				rotation = Quaternion.Euler (eulers) * rotation;
		}

		public void LookAt (Transform target) => rotation = Quaternion.LookRotation (target.position - position);
		public Vector3 TransformDirection (Vector3 direction) => rotation * direction;
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here, so switching it sends no OnEnable or OnDisable, unlike Unity's
		/// enabled property.
		/// </summary>
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal object wait;
		internal float until;
		internal int frame;
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Runs the routine to its first yield now, then on from frame to frame.</summary>
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine c = new Coroutine { routine = routine, owner = this, frame = Engine.frame };
			Engine.coroutines.Add (c);
			Engine.Resume (c);
			return c;
		}

		public void StopAllCoroutines ()
		{
			foreach (Coroutine c in Engine.coroutines.Where (c => c.owner == this))
				c.done = true;
		}

		/// <summary>Calls the named method after delay seconds of scaled time.</summary>
		public void Invoke (string method, float delay) => Engine.invokes.Add ((this, method, Time.time + delay));
	}
}
