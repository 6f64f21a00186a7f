// Not a Unity API: the part of the engine stand-in through which a host program registers the
// build's scenes, loads the first one and steps frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public object wait;
			public int frame;
			public float until;
		}

		/// <summary>The loaded scene's objects, inactive ones too.</summary>
		public static List<GameObject> objects = new List<GameObject> ();
		public static bool quit;
		internal static List<Object> destroying = new List<Object> ();
		internal static (string name, Action build)[] scenes;
		internal static int loaded, pending = -1;
		internal static AsyncOperation loading;
		static List<Routine> routines = new List<Routine> ();
		static int frame;

		/// <summary>Registers the build's scenes by index and name, and loads scene 0.</summary>
		public static void Start (params (string name, Action build)[] build)
		{
			scenes = build;
			Time.time = 0;
			Time.timeScale = 1;
			Input.touches = new Touch[0];
			Input.acceleration = Vector3.zero;
			quit = false;
			Load (0);
		}

		internal static int Index (string name) => Array.FindIndex (scenes, s => s.name == name);

		static void Load (int index)
		{
			// Every object is removed, as no object here can be kept across loads the way Unity's
			// DontDestroyOnLoad keeps one.
			objects.ToList ().ForEach (Remove);
			routines.Clear ();
			destroying.Clear ();
			pending = -1;
			loaded = index;
			Console.WriteLine ("Scene loaded: " + scenes[index].name);
			scenes[index].build ();
			if (loading != null) loading.isDone = true;
			loading = null;
		}

		/// <summary>One frame: Awake, Start, Update, coroutines, LateUpdate, then destroys and scene loads.
		/// True when it ended with a scene load.</summary>
		public static bool Step (float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			// Awake waits for the next Step here, where Unity runs it inside AddComponent or the
			// scene load for an active object, and no OnEnable is ever called.
			Each (b => !b.awoken, b => { b.awoken = true; b.Call ("Awake"); });
			Each (b => b.awoken && b.enabled && !b.started, b => {
				b.started = true;
				if (b.Call ("Start") is IEnumerator e) ((MonoBehaviour) b).StartCoroutine (e);
			});
			Each (b => b.enabled && b.started, b => b.Call ("Update"));
			foreach (Routine r in routines.ToList ()) {
				bool ready = r.frame < frame && (r.wait is WaitForSeconds ? Time.time >= r.until : !(r.wait is AsyncOperation op) || op.isDone);
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) routines.Remove (r);
				else if (ready) Resume (r);
			}
			Each (b => b.enabled && b.started, b => b.Call ("LateUpdate"));
			foreach (Object o in destroying.ToList ()) Remove (o);
			destroying.Clear ();
			if (pending < 0) return false;
			Load (pending);
			return true;
		}

		static void Each (Func<Behaviour, bool> when, Action<Behaviour> act)
		{
			foreach (Behaviour b in objects.SelectMany (o => o.components.OfType<Behaviour> ()).ToList ())
				if (b && b.gameObject.activeInHierarchy && when (b)) act (b);
		}

		internal static void Resume (Routine r)
		{
			routines.Remove (r);
			if (!r.body.MoveNext ()) return;
			r.wait = r.body.Current;
			r.frame = frame;
			if (r.wait is WaitForSeconds w) r.until = Time.time + w.seconds;
			routines.Add (r);
		}

		static void Remove (Object o)
		{
			o.destroyed = true;
			if (o is Component c && !(c is Transform)) {
				c.gameObject.components.Remove (c);
				return;
			}
			GameObject g = o is Component t ? t.gameObject : (GameObject) o;
			foreach (Transform child in g.transform.children.ToList ()) Remove (child.gameObject);
			g.transform.parent = null;
			g.destroyed = true;
			g.components.ForEach (x => x.destroyed = true);
			objects.Remove (g);
		}
	}
}
