// Stand-in for Unity's components: MonoBehaviour and the built-in parts that the scripts and the
// host use, as plain data that the frame loop in Application reads and moves.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject;

		internal Component CopyTo(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class BoxCollider2D : Component
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public bool flipX;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}
}
