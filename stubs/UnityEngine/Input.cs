// A stand-in for Unity's engine: keyboard and mouse input, GUI events and immediate-mode GUI.
// The host says which keys are held in each frame; the GUI draws nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None, Backspace, Return, Space, End,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow, DownArrow, RightArrow, LeftArrow, LeftShift,
		Mouse0, Mouse1
	}

	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode> ();
		internal static HashSet<KeyCode> before = new HashSet<KeyCode> ();
		internal static Vector3 mouseBefore;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKey (KeyCode key) { return held.Contains (key); }
		public static bool GetKeyDown (KeyCode key) { return held.Contains (key) && !before.Contains (key); }
		public static bool GetKeyUp (KeyCode key) { return !held.Contains (key) && before.Contains (key); }

		public static bool GetButton (string buttonName) { return GetKey (Button (buttonName)); }
		public static bool GetButtonUp (string buttonName) { return GetKeyUp (Button (buttonName)); }

		static KeyCode Button (string buttonName)
		{
			switch (buttonName) {
			case "Fire1": return KeyCode.Mouse0;
			case "Fire2": return KeyCode.Mouse1;
			}
			throw new System.ArgumentException ("Input Button " + buttonName + " is not setup.");
		}

		// Keys give -1, 0 or 1; the mouse axes its move since the last frame, at Unity's default
		// sensitivity of 0.1 a pixel.
		public static float GetAxis (string axisName)
		{
			switch (axisName) {
			case "Horizontal": return Axis (KeyCode.D, KeyCode.RightArrow) - Axis (KeyCode.A, KeyCode.LeftArrow);
			case "Vertical": return Axis (KeyCode.W, KeyCode.UpArrow) - Axis (KeyCode.S, KeyCode.DownArrow);
			case "Mouse X": return (mousePosition.x - mouseBefore.x) * 0.1f;
			case "Mouse Y": return (mousePosition.y - mouseBefore.y) * 0.1f;
			}
			throw new System.ArgumentException ("Input Axis " + axisName + " is not setup.");
		}

		static float Axis (KeyCode a, KeyCode b)
		{
			return GetKey (a) || GetKey (b) ? 1f : 0f;
		}
	}

	public enum EventType
	{
		MouseDown, MouseUp, KeyDown, KeyUp, Repaint
	}

	public sealed class Event
	{
		public EventType type;
		public KeyCode keyCode;
		public char character;
		public Vector2 mousePosition;

		public static Event current { get; internal set; }
	}

	public sealed class GUIStyle
	{
	}

	public static class GUI
	{
		static readonly Stack<Vector2> groups = new Stack<Vector2> ();

		public static int depth;
		public static Color color = Color.white;

		public static void DrawTexture (Rect position, Texture image)
		{
		}

		public static void BeginGroup (Rect position, GUIStyle style)
		{
			Vector2 at = groups.Count > 0 ? groups.Peek () : new Vector2 ();
			groups.Push (at + new Vector2 (position.x, position.y));
		}

		public static void EndGroup ()
		{
			groups.Pop ();
		}

		public static void SetNextControlName (string name)
		{
		}

		public static void FocusControl (string name)
		{
		}

		// True while the left button is held with the mouse inside the rect (GUI coordinates).
		public static bool RepeatButton (Rect position, Texture image)
		{
			Vector2 at = groups.Count > 0 ? groups.Peek () : new Vector2 ();
			return Input.GetKey (KeyCode.Mouse0) && position.Contains (Event.current.mousePosition - at);
		}

		internal static void Clear ()
		{
			groups.Clear ();
			depth = 0;
			color = Color.white;
		}
	}

	public static class GUILayout
	{
		public static void Label (string text, GUIStyle style)
		{
		}

		// Applies the character typed in a KeyDown event, up to maxLength; Backspace removes one.
		public static string TextField (string text, int maxLength, GUIStyle style)
		{
			Event e = Event.current;
			if (e == null || e.type != EventType.KeyDown)
				return text;
			if (e.keyCode == KeyCode.Backspace)
				return text.Length > 0 ? text.Substring (0, text.Length - 1) : text;
			if (e.character != '\0' && text.Length < maxLength)
				return text + e.character;
			return text;
		}
	}
}
