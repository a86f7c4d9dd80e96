// Stand-in for the Unity engine, not its code: the objects, components and hierarchy that the
// game's scripts use, written from their calls.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>The object leaves the scene at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			Engine.destroyed.Add((GameObject)obj);
		}

		/// <summary>Copies the original's hierarchy under parent, keeping its local positions.</summary>
		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			GameObject copy = Copy(original as GameObject ?? ((Component)(Object)original).gameObject, parent);
			return original is GameObject ? (T)(Object)copy : (T)(Object)copy.GetComponent(original.GetType());
		}

		static GameObject Copy(GameObject source, Transform parent)
		{
			GameObject go = new GameObject(source.name) { tag = source.tag };
			go.SetActive(source.activeSelf);
			go.transform.SetParent(parent, false);
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localEulerAngles = source.transform.localEulerAngles;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Skip(1))
			{
				Component copy = c.Clone();
				copy.gameObject = go;
				go.components.Add(copy);
			}
			foreach (Transform child in source.transform)
			{
				Copy(child.gameObject, go.transform);
			}
			return go;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.roots.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public bool activeSelf => active;
		/// <summary>Active itself and under active parents, in the loaded scene.</summary>
		public bool activeInHierarchy => active && (transform.parent == null ? Engine.roots.Contains(this) : transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			active = value;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public Component GetComponent(System.Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public static GameObject FindGameObjectWithTag(string tag) => Engine.Active().FirstOrDefault(g => g.tag == tag);

		/// <summary>Calls the method of that name on every component that has one.</summary>
		public void SendMessage(string methodName)
		{
			foreach (Component c in components.ToArray())
			{
				Engine.Call(c, methodName);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

		/// <summary>This object and its descendants, active ones only.</summary>
		public T[] GetComponentsInChildren<T>() => Engine.Active(gameObject).SelectMany(g => g.components.OfType<T>()).ToArray();

		internal Component Clone() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Runs the coroutine to its first yield now, then a step each frame while its object is active.</summary>
		public void StartCoroutine(string methodName)
		{
			IEnumerator routine = (IEnumerator)Engine.Call(this, methodName);
			if (routine.MoveNext())
			{
				Engine.routines.Add((this, routine));
			}
		}

		/// <summary>Calls the method after time seconds of scaled game time.</summary>
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add((this, methodName, Time.time + time));
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform _parent;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>Setting it keeps the world position, as in the engine.</summary>
		public Transform parent
		{
			get => _parent;
			set => SetParent(value, true);
		}

		public Vector3 position => _parent == null ? localPosition : _parent.position + localPosition;
		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];

		/// <summary>A direct child by name, active or not.</summary>
		public Transform Find(string n) => children.FirstOrDefault(c => c.gameObject.name == n);

		public void Rotate(Vector3 eulers)
		{
			localEulerAngles += eulers;
		}

		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 world = position;
			Detach();
			_parent = p;
			if (p == null)
			{
				Engine.roots.Add(gameObject);
			}
			else
			{
				p.children.Add(this);
			}
			if (worldPositionStays)
			{
				localPosition = world - (p == null ? Vector3.zero : p.position);
			}
		}

		internal void Detach()
		{
			if (_parent == null)
			{
				Engine.roots.Remove(gameObject);
			}
			else
			{
				_parent.children.Remove(this);
			}
			_parent = null;
		}
	}
}
