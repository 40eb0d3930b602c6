// Stand-in for Unity's UnityEngine.Object and GameObject: objects of the loaded scene, found by
// name, cloned by Instantiate and removed at the end of the step in which Destroy was called.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>Clones a GameObject, with copies of its components, into the loaded scene.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.components.Clear();
			foreach (Component c in source.components) {
				copy.components.Add(c.CopyTo(copy));
			}
			copy.GetComponent<Transform>().position = position;
			return copy;
		}

		public static void Destroy(Object obj)
		{
			((GameObject)obj).destroyed = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		/// <summary>Set after its first physics pass: until then its overlaps count as old contacts.</summary>
		internal bool joined;

		/// <summary>Creates an object with a Transform and the given components in the loaded scene.</summary>
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			foreach (Type t in components.Prepend(typeof(Transform))) {
				Component c = (Component)Activator.CreateInstance(t);
				c.gameObject = this;
				this.components.Add(c);
			}
			Application.scene.Add(this);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components) {
				if (c is T found) {
					return found;
				}
			}
			return null;
		}

		public static GameObject Find(string name)
		{
			return Application.scene.Find(g => g.name == name);
		}

		/// <summary>Calls the private or public method of that name on each script, as Unity's messages do.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray()) {
				Call(c, methodName, value);
			}
		}

		internal static void Call(Component c, string methodName, object value)
		{
			var method = c is MonoBehaviour ? c.GetType().GetMethod(methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic) : null;
			method?.Invoke(c, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}
}
