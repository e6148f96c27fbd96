// A stand-in for Unity's engine: the transform, in the 2D plane.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space
	{
		World
	}

	public sealed class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		Vector3 euler;

		// A child's position follows its parent's.
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				position = world;
			}
		}

		public Transform root {
			get { return parentTransform == null ? this : parentTransform.root; }
		}

		public Vector3 lossyScale {
			get {
				Vector3 s = localScale;
				for (Transform p = parentTransform; p != null; p = p.parentTransform)
					s = Vector3.Scale (s, p.localScale);
				return s;
			}
		}

		public Vector3 localEulerAngles {
			get { return euler; }
			set { euler = new Vector3 (Mathf.Repeat (value.x, 360f), Mathf.Repeat (value.y, 360f), Mathf.Repeat (value.z, 360f)); }
		}

		public Vector3 eulerAngles {
			get { return parentTransform == null ? euler : parentTransform.eulerAngles + euler; }
			set { localEulerAngles = parentTransform == null ? value : value - parentTransform.eulerAngles; }
		}

		public Quaternion rotation {
			get { return Quaternion.Euler (eulerAngles); }
			set { eulerAngles = value.eulerAngles; }
		}

		// The object's up direction in the plane, from its angle about z.
		public Vector3 up {
			get {
				float a = eulerAngles.z * Mathf.Deg2Rad;
				return new Vector3 (-Mathf.Sin (a), Mathf.Cos (a), 0);
			}
			set {
				Vector3 e = eulerAngles;
				eulerAngles = new Vector3 (e.x, e.y, Mathf.Atan2 (-value.x, value.y) * Mathf.Rad2Deg);
			}
		}

		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			localEulerAngles = euler + new Vector3 (xAngle, yAngle, zAngle);
		}

		// Only world-space moves are used by the game.
		public void Translate (Vector3 translation, Space relativeTo)
		{
			position += translation;
		}

		public Transform FindChild (string name)
		{
			return children.Find (c => c.name == name);
		}

		// This object and everything under it, parents before children.
		internal IEnumerable<GameObject> Tree ()
		{
			yield return gameObject;
			foreach (Transform child in children.ToArray ())
				foreach (GameObject go in child.Tree ())
					yield return go;
		}
	}
}
