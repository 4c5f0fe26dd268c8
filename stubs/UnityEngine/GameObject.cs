// Stand-in for Unity's GameObject: keeps every live object in All, as a loaded scene holds them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GameObject : Object
	{
		public static readonly List<GameObject> All = new List<GameObject>();
		public bool keptOnLoad { get; internal set; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Transform transform { get; }
		readonly List<Component> components = new List<Component>();

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			All.Add(this);
		}

		public void SetActive(bool value) { activeSelf = value; }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.name = name;
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public T GetComponent<T>() { return GetComponents<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		// Finds inactive objects too, so that the start can reach every object of a scene by name.
		public static GameObject Find(string name) { return All.Find(go => go.name == name); }
	}
}
