// Stand-in for Unity's UnityEngine.Object: the engine is not here, this lets the scripts run.
namespace UnityEngine
{
	public class Object
	{
		public string name;
		bool destroyed;

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a ? a : null, b ? b : null); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override string ToString() { return name; }

		/// <summary>
		/// Acts at once here; Unity defers destruction to the end of the frame.
		/// </summary>
		public static void Destroy(Object o)
		{
			o.destroyed = true;
			if (o is GameObject go)
			{
				GameObject.All.Remove(go);
				foreach (Component c in go.GetComponents<Component>()) Destroy(c);
				for (int i = 0; i < go.transform.childCount; i++) Destroy(go.transform.GetChild(i).gameObject);
			}
		}

		public static void DontDestroyOnLoad(Object o)
		{
			((GameObject)o).keptOnLoad = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in GameObject.All)
				if (go.activeInHierarchy && go.GetComponent<T>() is T found) return found;
			return null;
		}
	}
}
