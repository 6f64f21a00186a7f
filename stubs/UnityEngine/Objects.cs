// Stand-in for the Unity engine (not the engine itself): objects, components and behaviours with
// only the members the game's scripts use. No rendering, physics simulation or sound output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		static bool Alive (Object o) => !ReferenceEquals (o, null) && !o.destroyed;

		// A destroyed object equals null and converts to false, as in Unity.
		public static bool operator == (Object a, Object b) => Alive (a) ? ReferenceEquals (a, b) : !Alive (b);
		public static bool operator != (Object a, Object b) => !(a == b);
		public static implicit operator bool (Object o) => Alive (o);
		public override bool Equals (object o) => ReferenceEquals (this, o);
		public override int GetHashCode () => base.GetHashCode ();

		// Takes effect at the end of the frame.
		public static void Destroy (Object o) => Host.destroying.Add (o);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Host.objects.Add (this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Only sets the flag; Unity would also call OnEnable or OnDisable on the object's
		/// behaviours.
		/// </summary>
		public void SetActive (bool value) => active = value;

		public static GameObject Find (string name) => Host.objects.Find (o => o.name == name && o.activeInHierarchy);

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public T[] GetComponents<T> () => components.OfType<T> ().ToArray ();

		public Component GetComponent (string type) => components.Find (c => c.GetType ().Name == type);

		// Calls the method, whatever its access, on each behaviour of an active object, as Unity does.
		public void SendMessage (string methodName, object value = null)
		{
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (Behaviour b in components.OfType<Behaviour> ().ToList ()) {
				MethodInfo m = b.GetType ().GetMethods (Host.flags).Where (x => x.Name == methodName && x.GetParameters ().Length <= 1)
					.OrderBy (x => x.GetParameters ().Length == (value == null ? 0 : 1) ? 0 : 1).FirstOrDefault ();
				if (m == null) continue;
				received = true;
				b.Invoke (m, m.GetParameters ().Length == 1 ? new[] { value } : null);
			}
			if (!received) Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		public Component GetComponent (string type) => gameObject.GetComponent (type);
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: changing it calls no OnEnable or OnDisable as Unity does, and Host.Step
		/// only checks it before Start, Update and LateUpdate.
		/// </summary>
		public bool enabled = true;
		internal bool awoken, started;

		internal object Invoke (MethodInfo m, object[] args)
		{
			try {
				return m.Invoke (this, args);
			} catch (TargetInvocationException e) {
				Console.WriteLine ("Exception in " + GetType ().Name + "." + m.Name + ": " + e.InnerException);
				return null;
			}
		}

		internal object Call (string message)
		{
			MethodInfo m = GetType ().GetMethod (message, Host.flags, null, Type.EmptyTypes, null);
			return m == null ? null : Invoke (m, null);
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine (IEnumerator routine) => Host.Resume (new Host.Routine { owner = this, body = routine });
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Transform parent {
			get => parentTransform;
			// Keeps localPosition and localRotation, so the world position moves with the new
			// parent, where Unity's parent setter keeps the world position.
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public int childCount => children.Count;
		public Transform GetChild (int index) => children[index];

		public Vector3 position {
			// The parents' localScale is left out, which Unity includes.
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation {
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value;
		}

		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 TransformDirection (Vector3 direction) => rotation * direction;
		public void Rotate (float x, float y, float z) => localRotation = localRotation * Quaternion.Euler (x, y, z);

		public void LookAt (Transform target)
		{
			Vector3 d = target.position - position;
			float rad = 180f / MathF.PI;
			rotation = Quaternion.Euler (-MathF.Atan2 (d.y, MathF.Sqrt (d.x * d.x + d.z * d.z)) * rad, MathF.Atan2 (d.x, d.z) * rad, 0);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}
}
