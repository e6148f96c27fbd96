// A stand-in for Unity's engine: the host's side of it. Unity's player registers the scenes,
// loads the first, feeds each frame its input and clears the world; the example and the tests
// do that through this class.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		// Every line the game logged and every clip it played.
		public static IReadOnlyList<string> Log { get { return World.log; } }

		public static Action<string> Output {
			set { World.output = value; }
		}

		public static bool HasQuit { get { return Application.quit; } }

		public static IEnumerable<GameObject> Objects { get { return World.objects.ToArray (); } }

		// Where the mouse is, in screen pixels from the bottom left.
		public static Vector3 Mouse {
			get { return Input.mousePosition; }
			set { Input.mousePosition = value; }
		}

		// Registers the builder of a level, as a scene in the build settings.
		public static void Level (string name, Action build)
		{
			World.levels[name] = build;
		}

		public static void Load (string name)
		{
			World.LoadNow (name);
		}

		// Runs one frame with these keys and mouse buttons (Mouse0, Mouse1) held.
		public static void Frame (params KeyCode[] held)
		{
			World.Frame (held);
		}

		public static void Frames (int count, params KeyCode[] held)
		{
			for (int i = 0; i < count && !HasQuit; i++)
				World.Frame (held);
		}

		// A character typed in the next frame.
		public static void Type (char c)
		{
			World.typed.Add (c);
		}

		// A prefab: built outside the level, it gets no messages and Find does not see it.
		public static GameObject Prefab (Func<GameObject> build)
		{
			World.makingPrefab = true;
			try {
				return build ();
			} finally {
				World.makingPrefab = false;
			}
		}

		public static void Reset ()
		{
			World.Reset ();
		}
	}
}
