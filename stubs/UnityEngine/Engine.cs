// A stand-in for Unity's engine: clock, application, screen, camera, log and resources.
using System;
using System.IO;

namespace UnityEngine
{
	// A simulated clock: every frame is 0.02 s.
	public static class Time
	{
		public const float kFrame = 0.02f;

		public static float deltaTime { get { return kFrame; } }
		public static float smoothDeltaTime { get { return kFrame; } }
		public static float fixedDeltaTime { get { return kFrame; } }
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public static class Application
	{
		internal static bool quit;

		public static void LoadLevel (string name)
		{
			World.RequestLevel (name);
		}

		public static void Quit ()
		{
			Debug.Log ("Application.Quit");
			quit = true;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1024 by 768 screen in this stub; in Unity these give the size of the window.
		/// </summary>
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			World.Print (message == null ? "Null" : message.ToString ());
		}

		public static void LogError (object message)
		{
			World.Print ("[error] " + message);
		}
	}

	public static class Resources
	{
		// Finds a file under the Resources folder beside the program; null where there is none.
		public static Object Load (string path, Type systemTypeInstance)
		{
			string folder = Path.Combine (AppContext.BaseDirectory, "Resources", Path.GetDirectoryName (path));
			string[] files = Directory.Exists (folder) ? Directory.GetFiles (folder, Path.GetFileName (path) + ".*") : new string[0];
			// Only a Sprite request for a file that exists gets anything here, a 1 by 1 sprite
			// named after the file; Unity loads the asset itself, of the type asked for.
			if (files.Length == 0 || systemTypeInstance != typeof(Sprite))
				return null;
			Texture2D texture = new Texture2D (1, 1);
			texture.name = Path.GetFileName (path);
			return Sprite.Create (texture, new Rect (0, 0, 1, 1), new Vector2 (0.5f, 0.5f));
		}
	}

	// An orthographic camera that looks along z at its object's position.
	public sealed class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main {
			get {
				foreach (GameObject go in World.objects)
					if (go.tag == "MainCamera" && !go.destroyed && go.GetComponent<Camera> () != null)
						return go.GetComponent<Camera> ();
				return null;
			}
		}

		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

		float HalfWidth { get { return orthographicSize * pixelWidth / pixelHeight; } }

		// The part of the plane the camera sees.
		internal Bounds View {
			get { return new Bounds (transform.position, new Vector3 (HalfWidth * 2f, orthographicSize * 2f, 0)); }
		}

		public Vector3 WorldToViewportPoint (Vector3 position)
		{
			Vector3 d = position - transform.position;
			return new Vector3 (d.x / (2f * HalfWidth) + 0.5f, d.y / (2f * orthographicSize) + 0.5f, d.z);
		}

		public Vector3 ViewportToScreenPoint (Vector3 position)
		{
			return new Vector3 (position.x * pixelWidth, position.y * pixelHeight, position.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			return ViewportToScreenPoint (WorldToViewportPoint (position));
		}

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3 (c.x + (position.x / pixelWidth - 0.5f) * 2f * HalfWidth,
				c.y + (position.y / pixelHeight - 0.5f) * 2f * orthographicSize, c.z + position.z);
		}
	}
}
