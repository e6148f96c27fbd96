// A stand-in for Unity's engine: the built-in components and assets. There is no renderer and
// no sound device: drawing keeps state only, and a played clip prints one line.

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public sealed class Texture2D : Texture
	{
		readonly Color[] pixels;

		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public Color GetPixel (int x, int y)
		{
			x = (int)Mathf.Clamp (x, 0, width - 1);
			y = (int)Mathf.Clamp (y, 0, height - 1);
			return pixels[y * width + x];
		}

		public void SetPixel (int x, int y, Color color)
		{
			pixels[y * width + x] = color;
		}
	}

	public sealed class Sprite : Object
	{
		public Texture2D texture { get; private set; }

		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot)
		{
			// This stub ignores rect and pivot and makes the sprite the whole texture, unlike
			// Unity, where the sprite covers only that rect and is centred on that pivot.
			return new Sprite { texture = texture, name = texture.name };
		}
	}

	public sealed class Material : Object
	{
		public Color color = Color.white;

		public Material ()
		{
		}

		public Material (Material source)
		{
			color = source.color;
		}
	}

	public class Renderer : Component
	{
		Material ownMaterial;

		public Material material {
			get { return ownMaterial ?? (ownMaterial = new Material ()); }
		}

		// The object's world box: 1x1 times its world scale.
		public Bounds bounds {
			get { return new Bounds (transform.position, transform.lossyScale); }
		}

		// True where the box overlaps the main camera's view.
		public bool isVisible {
			get {
				Camera camera = Camera.main;
				return camera != null && camera.View.Intersects (bounds);
			}
		}
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class GUIElement : Behaviour
	{
	}

	public sealed class GUIText : GUIElement
	{
		Material ownMaterial;

		public string text = "";

		public Material material {
			get { return ownMaterial ?? (ownMaterial = new Material ()); }
		}
	}

	public sealed class GUITexture : GUIElement
	{
		public Texture texture;
	}

	public sealed class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1f;
		public float gravityScale = 1f;

		public void AddForce (Vector2 force)
		{
			velocity += force * (Time.fixedDeltaTime / mass);
		}

		// One physics step: gravity, then the move.
		internal void Step ()
		{
			velocity.y -= 9.81f * gravityScale * Time.fixedDeltaTime;
			transform.position += (Vector3)velocity * Time.fixedDeltaTime;
		}
	}

	public sealed class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public class Collider2D : Behaviour
	{
		internal virtual Bounds WorldBox {
			get { return new Bounds (transform.position, transform.lossyScale); }
		}
	}

	public sealed class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2 (1, 1);

		internal override Bounds WorldBox {
			get { return new Bounds (transform.position, Vector3.Scale (size, transform.lossyScale)); }
		}
	}

	public struct AnimatorStateInfo
	{
		internal string state;

		public bool IsName (string name)
		{
			return state == name;
		}
	}

	// Keeps the state that the last trigger asked for; there are no clips to play.
	public sealed class Animator : Behaviour
	{
		string state = "";

		public void SetTrigger (string name)
		{
			// A trigger switches the state at once here; in Unity it only sets a parameter, and
			// the state changes only where the controller has a transition for it.
			state = "Base." + name;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex)
		{
			return new AnimatorStateInfo { state = state };
		}
	}

	public sealed class AudioClip : Object
	{
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play ()
		{
			World.Print ("[sound] play " + ClipName (clip));
		}

		public void Stop ()
		{
			World.Print ("[sound] stop " + ClipName (clip));
		}

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
			World.Print ("[sound] " + ClipName (clip));
		}

		static string ClipName (AudioClip clip)
		{
			return clip == null ? "(no clip)" : clip.name;
		}
	}

	public sealed class ParticleSystem : Component
	{
		public Color startColor = Color.white;
		public float startLifetime = 1f;
	}
}
