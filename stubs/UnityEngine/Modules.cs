// Stand-in for the Unity engine: time, scenes, saved settings, input and the plain components the
// game's scripts use. What a member stores or returns is plain; nothing is simulated but movement.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android }

	public static class Application
	{
		/// <summary>
		/// Always LinuxPlayer, where Unity reports the platform actually running.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
		public static int loadedLevel => Host.loaded;

		// Scenes are replaced at the end of the frame.
		public static void LoadLevel (int index) => Host.pending = index;
		/// <summary>
		/// An unregistered name gives index -1, so nothing loads and nothing is printed, where
		/// Unity logs an error.
		/// </summary>
		public static void LoadLevel (string name) => LoadLevel (Host.Index (name));

		public static AsyncOperation LoadLevelAsync (string name)
		{
			LoadLevel (name);
			return Host.loading = new AsyncOperation ();
		}

		public static void OpenURL (string url) => Console.WriteLine ("Application.OpenURL " + url);

		public static void Quit ()
		{
			Console.WriteLine ("Application.Quit");
			Host.quit = true;
		}
	}

	/// <summary>Kept in a plain file in the working folder.</summary>
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";

		static Dictionary<string, int> Read () => File.Exists (file)
			? File.ReadAllLines (file).Select (l => l.Split ('=')).ToDictionary (p => p[0], p => int.Parse (p[1]))
			: new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0) => Read ().TryGetValue (key, out int v) ? v : defaultValue;

		/// <summary>
		/// Rewrites the file on every call, where Unity keeps changes in memory until they are
		/// saved.
		/// </summary>
		public static void SetInt (string key, int value)
		{
			Dictionary<string, int> prefs = Read ();
			prefs[key] = value;
			File.WriteAllLines (file, prefs.Select (p => p.Key + "=" + p.Value));
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>The host sets the touches and the tilt.</summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;
		public static Touch GetTouch (int index) => touches[index];
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			// Never hits anything.
			hit = default;
			return false;
		}
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
	}

	public class HideInInspector : Attribute { }

	public class RequireComponent : Attribute
	{
		public RequireComponent (Type type) { }
	}

	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezePosition = 14, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		public float mass = 1;
		public bool isKinematic;
		public Vector3 centerOfMass;
		public RigidbodyConstraints constraints;
		public void AddForce (Vector3 force) { }
	}

	public class Collider : Component { }

	public class WheelCollider : Collider
	{
		public float steerAngle, motorTorque, brakeTorque, rpm;
	}

	/// <summary>Moves its transform over a flat ground at height 0.</summary>
	public class CharacterController : Collider
	{
		public void Move (Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			transform.position = new Vector3 (p.x, Math.Max (p.y, 0), p.z);
		}

		/// <summary>
		/// Keeps the y speed, stopped only at the ground by Move, where Unity's SimpleMove ignores
		/// y and applies gravity.
		/// </summary>
		public void SimpleMove (Vector3 speed) => Move (speed * Time.deltaTime);
	}

	public class AudioClip : Object { }

	public class Sprite : Object { }

	public class AudioSource : Behaviour
	{
		public bool mute;
		public AudioClip clip;
		public void Play () { }
		public void Stop () { }
		public void PlayOneShot (AudioClip clip) { }
	}

	public class Animation : Behaviour
	{
		public void Play (string animation) { }
		public void CrossFade (string animation) { }
	}

	public class ParticleSystem : Component
	{
		public float startSize;
	}

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public Material material = new Material ();
	}

	public class Camera : Behaviour
	{
		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main => Host.objects.Where (o => o.tag == "MainCamera" && o.activeInHierarchy)
			.Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null && c.enabled);
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}

namespace UnityEngine.AI
{
	/// <summary>Each frame moves its object straight toward the destination at its speed.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public Vector3 destination;

		public bool SetDestination (Vector3 target)
		{
			destination = target;
			return true;
		}

		void Update ()
		{
			// With no SetDestination yet, the object still walks to the origin, where Unity's
			// agent stays put.
			Vector3 d = destination - transform.position;
			float step = speed * Time.deltaTime;
			transform.position = d.magnitude <= step ? destination : transform.position + d * (step / d.magnitude);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager { }
}
