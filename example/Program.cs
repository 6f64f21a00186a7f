// Does Unity's part for the game: registers the five scenes, loads the first, then reads commands
// from standard input, one a line, and runs frames of 1/30 s between them (see README).
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Program
{
	/// <summary>
	/// Simulated length of each frame; wait turns seconds into frames with it.
	/// </summary>
	const float frame = 1f / 30;
	/// <summary>
	/// Non-public too, since SendMessage calls methods of any access.
	/// </summary>
	const BindingFlags members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

	public static void Main ()
	{
		Start ();
		string line;
		while (!Host.quit && (line = Console.ReadLine ()) != null) Run (line);
	}

	public static void Start ()
	{
		Host.Start (("MainMenu", BuildMainMenu), ("LevelSelection", BuildLevelSelection), ("Objective", BuildObjective),
			("Loading", BuildLoading), ("GamePlay", BuildGamePlay));
		// Step gives true when its frame ended with a scene load, so stepping goes on until a
		// frame passes without one.
		while (Host.Step (frame)) { }
	}

	/// <summary>Finds an object of the loaded scene by name, inactive ones too.</summary>
	public static GameObject Find (string name) => Host.objects.Find (o => o.name == name);

	public static void Run (string line)
	{
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		int frames = 1;
		try {
			switch (w.FirstOrDefault ()) {
			case null: return;
			// A fourth word, if any, becomes the argument through Argument.
			case "send": Find (w[1]).SendMessage (w[2], w.Length > 3 ? Argument (Find (w[1]), w[2], w[3]) : null); break;
			case "enter": Find (w[1]).SendMessage ("OnTriggerEnter", Find (w[2]).GetComponent<Collider> ()); break;
			case "hit": Find (w[1]).SendMessage ("OnParticleCollision", Find (w[2])); break;
			case "touch":
				// The touch, phase included, stays for every later frame until the next touch
				// command: touch began 100 200 gives one Began touch at (100, 200).
				Input.touches = w[1] == "none" ? new Touch[0]
					: new[] { new Touch { phase = Enum.Parse<TouchPhase> (w[1], true), position = new Vector2 (float.Parse (w[2]), float.Parse (w[3])) } };
				break;
			case "tilt": Input.acceleration = new Vector3 (float.Parse (w[1]), 0, 0); break;
			// Rounds seconds to whole frames and runs at least one: wait 1 gives 30 frames, and
			// wait 0.01 gives 0.3, rounded to 0 and raised to 1.
			case "wait": frames = Math.Max (1, (int) Math.Round (float.Parse (w[1]) / frame)); break;
			case "show": Show (Find (w[1]).transform, ""); return;
			case "get": Get (Find (w[1]).GetComponent (w[2])); return;
			default: Console.WriteLine ("Unknown command: " + line); return;
			}
		} catch (Exception e) when (e is NullReferenceException || e is IndexOutOfRangeException || e is FormatException || e is ArgumentException) {
			// Reached from a name with no object, too few words, an unparsable number or an
			// unknown touch phase; no frame is then run.
			Console.WriteLine ("Cannot run: " + line);
			return;
		}
		// A scene just loaded gets its first frame too.
		for (int i = 0; i < frames && !Host.quit; i++)
			while (Host.Step (frame) && !Host.quit) { }
	}

	// A number, the object of that name where the method takes a GameObject, else the word itself.
	static object Argument (GameObject target, string method, string arg)
	{
		if (int.TryParse (arg, out int number)) return number;
		// True when any MonoBehaviour on the target has a method of that name whose first
		// parameter is a GameObject; the word is then an object name, and null if no object has
		// it.
		bool takesObject = target.GetComponents<MonoBehaviour> ().SelectMany (b => b.GetType ().GetMethods (members))
			.Any (m => m.Name == method && m.GetParameters ().FirstOrDefault ()?.ParameterType == typeof (GameObject));
		return takesObject ? Find (arg) : arg;
	}

	static void Show (Transform t, string indent)
	{
		Text text = t.GetComponent<Text> ();
		Console.WriteLine ($"{indent}{t.name} {(t.gameObject.activeSelf ? "active" : "inactive")} tag={t.tag} position={t.position} rotation={t.rotation.eulerAngles}"
			+ (text != null ? $" text=\"{text.text}\"" : ""));
		for (int i = 0; i < t.childCount; i++) Show (t.GetChild (i), indent + "  ");
	}

	static void Get (Component c)
	{
		foreach (MemberInfo m in c.GetType ().GetMembers (BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
			if (m is FieldInfo f) Console.WriteLine (f.Name + " = " + Format (f.GetValue (c)));
			else if (m is PropertyInfo p && p.GetIndexParameters ().Length == 0) Console.WriteLine (p.Name + " = " + Format (p.GetValue (c)));
	}

	/// <summary>
	/// Strings come before IEnumerable because a string is a sequence of chars; collections print
	/// recursively, as [Level0, Level1], and destroyed Unity objects print as null.
	/// </summary>
	static string Format (object v) => v is string || v == null ? v as string ?? "null"
		: v is IEnumerable e ? "[" + string.Join (", ", e.Cast<object> ().Select (Format)) + "]"
		: v is UnityEngine.Object o ? (o ? o.name : "null") : v.ToString ();
}
