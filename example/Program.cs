// The host's part, as Unity's player does it: registers each level, starts at MenuLevel and feeds
// the input script read from stdin, one command a line (see the README).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main ()
	{
		Levels.Register ();
		Host.Load ("MenuLevel");
		string line;
		// Reading stops at the end of input or once the game has quit.
		while (!Host.HasQuit && (line = Console.ReadLine ()) != null) {
			int hash = line.IndexOf ('#');
			// A '#' starts a comment, so "30 D # walk right" runs as "30 D"; blank and
			// comment-only lines are skipped and not echoed.
			string command = (hash >= 0 ? line.Substring (0, hash) : line).Trim ();
			if (command.Length > 0) {
				Console.WriteLine ("> " + command);
				Run (command);
			}
		}
	}

	static void Run (string command)
	{
		string[] words = command.Split (new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		// words[0] always exists, since Main passes only non-empty trimmed commands.
		switch (words[0]) {
		case "mouse":
			Host.Mouse = new Vector3 (Number (words[1]), Number (words[2]), 0);
			break;
		case "point":
			// "point" takes world coordinates and turns them into screen pixels through
			// Camera.main, so the level must have a main camera.
			Host.Mouse = Camera.main.WorldToScreenPoint (new Vector3 (Number (words[1]), Number (words[2]), 0));
			break;
		case "type":
			// Each character is typed and then given its own frame, so "type ab" runs two frames.
			foreach (char c in command.Substring (4).TrimStart ()) {
				Host.Type (c);
				Host.Frame ();
			}
			break;
		case "list":
			foreach (GameObject go in Host.Objects)
				Console.WriteLine ("  " + go.name + " " + go.transform.position);
			break;
		case "inspect":
			Inspect (command.Substring (7).Trim ());
			break;
		default:
			int count;
			if (!int.TryParse (words[0], out count)) {
				Console.WriteLine ("  unknown command: " + words[0]);
				break;
			}
			// A leading number runs that many frames with the rest held: "30 D Fire1" holds D and
			// Mouse0 for 30 frames; key names ignore case, and an unknown one makes Enum.Parse
			// throw.
			Host.Frames (count, words.Skip (1).Select (Key).ToArray ());
			break;
		}
	}

	static float Number (string word)
	{
		return float.Parse (word, CultureInfo.InvariantCulture);
	}

	static KeyCode Key (string word)
	{
		if (word == "Fire1")
			return KeyCode.Mouse0;
		if (word == "Fire2")
			return KeyCode.Mouse1;
		return (KeyCode)Enum.Parse (typeof(KeyCode), word, true);
	}

	// Like Unity's inspector: the position, then each component's public fields and properties.
	static void Inspect (string name)
	{
		GameObject go = GameObject.Find (name);
		if (go == null) {
			Console.WriteLine ("  no object named " + name);
			return;
		}
		Console.WriteLine ("  " + go.name + " at " + go.transform.position);
		foreach (Component c in go.GetComponents<Component> ()) {
			Console.WriteLine ("  [" + c.GetType ().Name + "]");
			// The walk climbs from the component's own type and stops at Component, Behaviour or
			// MonoBehaviour; with DeclaredOnly each class lists just its own members.
			for (Type t = c.GetType (); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType) {
				const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly;
				foreach (FieldInfo f in t.GetFields (flags))
					Console.WriteLine ("    " + f.Name + " = " + Show (f.GetValue (c)));
				// Indexed properties are left out, as reading them needs an argument.
				foreach (PropertyInfo p in t.GetProperties (flags))
					if (p.GetIndexParameters ().Length == 0)
						Console.WriteLine ("    " + p.Name + " = " + Show (p.GetValue (c)));
			}
		}
	}

	static string Show (object value)
	{
		if (value is UnityEngine.Object o)
			return o == null ? "None" : o.name;
		if (value is IList list && !(value is string))
			return "[" + string.Join (", ", list.Cast<object> ().Select (Show)) + "]";
		return value == null ? "None" : Convert.ToString (value, CultureInfo.InvariantCulture);
	}
}
