// Stand-in for Unity's Application and its player loop: the loaded scene, one fixed step of 0.02 s
// (Start, FixedUpdate, physics, Update), level loading through the host's builder, and Input.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		public static string persistentDataPath = ".";
		public static int loadedLevel { get; private set; }
		/// <summary>For the host: the objects of the loaded scene, in creation order.</summary>
		public static readonly List<GameObject> scene = new List<GameObject>();
		/// <summary>For the host: fills the scene of the given level.</summary>
		public static Action<int> buildLevel;
		/// <summary>For the host: set by Quit.</summary>
		public static bool quit;
		static bool stepping;
		static int nextLevel = -1;
		static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

		/// <summary>Replaces the scene at the end of the step, or at once outside a step.</summary>
		public static void LoadLevel(int level)
		{
			nextLevel = level;
			if (!stepping) {
				Load();
			}
		}

		static void Load()
		{
			Remove(g => true);
			loadedLevel = nextLevel;
			nextLevel = -1;
			buildLevel(loadedLevel);
		}

		public static void Quit()
		{
			quit = true;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}

		/// <summary>For the host: one fixed step; objects created during it join the next one.</summary>
		public static void Step()
		{
			stepping = true;
			GameObject[] objects = scene.ToArray();
			foreach (GameObject g in objects) {
				foreach (Component c in g.components.ToArray()) {
					if (c is MonoBehaviour m && !m.started) {
						m.started = true;
						GameObject.Call(m, "Start", null);
					}
				}
			}
			foreach (GameObject g in objects) {
				g.SendMessage("FixedUpdate");
			}
			Physics(objects);
			if (Input.tapped != null) {
				Input.tapped.SendMessage("OnMouseDown");
			}
			foreach (GameObject g in objects) {
				g.SendMessage("Update");
			}
			Input.keyDown = KeyCode.None;
			Input.tapped = null;
			Remove(g => g.destroyed);
			stepping = false;
			if (nextLevel >= 0) {
				Load();
			}
		}

		/// <summary>Calls OnDestroy on the started scripts of the objects that go, then removes them.</summary>
		static void Remove(Predicate<GameObject> gone)
		{
			foreach (GameObject g in scene.FindAll(gone)) {
				foreach (Component c in g.components) {
					if (c is MonoBehaviour m && m.started) {
						GameObject.Call(m, "OnDestroy", null);
					}
				}
			}
			scene.RemoveAll(gone);
		}

		/// <summary>
		/// Moves each body, then calls OnCollisionEnter2D on both objects of each pair of boxes that
		/// starts to overlap; pairs that overlap when an object first enters count as touching.
		/// </summary>
		static void Physics(GameObject[] objects)
		{
			foreach (GameObject g in objects) {
				Rigidbody2D body = g.GetComponent<Rigidbody2D>();
				if (body != null) {
					Vector3 p = g.GetComponent<Transform>().position;
					g.GetComponent<Transform>().position = new Vector2(p.x + body.velocity.x * 0.02f, p.y + body.velocity.y * 0.02f);
				}
			}
			var now = new HashSet<(GameObject, GameObject)>();
			var entered = new List<(GameObject, GameObject)>();
			for (int i = 0; i < objects.Length; i++) {
				for (int j = i + 1; j < objects.Length; j++) {
					GameObject a = objects[i], b = objects[j];
					if (Overlap(a, b)) {
						now.Add((a, b));
						if (a.joined && b.joined && !touching.Contains((a, b))) {
							entered.Add((a, b));
						}
					}
				}
			}
			foreach (GameObject g in objects) {
				g.joined = true;
			}
			touching = now;
			foreach (var (a, b) in entered) {
				a.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b });
				b.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a });
			}
		}

		static bool Overlap(GameObject a, GameObject b)
		{
			BoxCollider2D boxA = a.GetComponent<BoxCollider2D>(), boxB = b.GetComponent<BoxCollider2D>();
			if (boxA == null || boxB == null || (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null)) {
				return false;
			}
			Vector3 pa = a.GetComponent<Transform>().position, pb = b.GetComponent<Transform>().position;
			return Math.Abs(pa.x - pb.x) < (boxA.size.x + boxB.size.x) / 2 && Math.Abs(pa.y - pb.y) < (boxA.size.y + boxB.size.y) / 2;
		}
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		/// <summary>For the host: the key held down during the next step.</summary>
		public static KeyCode keyDown;
		/// <summary>For the host: the object tapped during the next step.</summary>
		public static GameObject tapped;

		public static bool GetKeyDown(KeyCode key)
		{
			return keyDown == key;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}
