// Stand-in for the Unity engine (UnityEngine): objects, components, their lifecycle and assets, as far
// as this project calls them. Written for this project, not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661
	public class Object
	{
		internal static readonly List<Object> all = new List<Object>();
		public string name;
		internal bool dead;

		public Object()
		{
			all.Add(this);
		}

		internal virtual bool Alive => !dead;

		public static implicit operator bool(Object o) => o is not null && o.Alive;
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || !a && !b;
		public static bool operator !=(Object a, Object b) => !(a == b);

		// Clones the hierarchy and its components; serialized fields that point into it point into the clone.
		public static GameObject Instantiate(GameObject original, Transform parent)
		{
			var map = new Dictionary<Object, Object>();
			GameObject clone = original.Clone(map);
			clone.name = original.name + "(Clone)";
			foreach (var pair in map)
			{
				if (pair.Key is Component)
				{
					foreach (var f in Host.Fields(pair.Key.GetType()).Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
					{
						object value = f.GetValue(pair.Key);
						f.SetValue(pair.Value, value is Object o && map.TryGetValue(o, out var mapped) ? mapped : value);
					}
				}
			}
			clone.transform.SetParent(parent);
			return clone;
		}

		/// <summary>
		/// Takes effect at once here: the object is marked dead and a GameObject leaves its parent,
		/// which sends OnDisable through Sync. Unity waits until the end of the frame and also
		/// calls OnDestroy, which this stub never calls.
		/// </summary>
		public static void Destroy(Object obj)
		{
			obj.dead = true;
			if (obj is GameObject go)
			{
				go.transform.SetParent(null);
			}
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		private bool active = true;
		internal bool live;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			// Every object here gets a RectTransform, where a new Unity GameObject has a plain
			// Transform.
			components.Add(new RectTransform { gameObject = this });
		}

		public Transform transform => (Transform)components[0];
		public bool activeSelf => active;
		public bool activeInHierarchy => !dead && active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
		internal override bool Alive => !dead && (transform.parent is null || transform.parent.gameObject.Alive);

		public void SetActive(bool value)
		{
			active = value;
			Sync();
		}

		public T AddComponent<T>() where T : Component
		{
			T component = Activator.CreateInstance<T>();
			component.gameObject = this;
			components.Add(component);
			if (live) component.Live(true); else Sync();
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		/// <summary>
		/// Searches inactive objects too, while Unity's GetComponentInChildren skips them unless
		/// told to include them.
		/// </summary>
		public T GetComponentInChildren<T>() => Tree().SelectMany(g => g.components).OfType<T>().FirstOrDefault();

		// Calls the method on every component that has it.
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			// Unity sends no message to an inactive object; this stub sends it whatever the
			// object's activity.
			bool received = false;
			foreach (var c in components.ToArray())
			{
				received |= c.Call(methodName, value);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		internal IEnumerable<GameObject> Tree() => transform.children.SelectMany(t => t.gameObject.Tree()).Prepend(this);

		// Wakes or puts to sleep the components of every object whose activity in the hierarchy changed.
		internal void Sync()
		{
			bool now = activeInHierarchy;
			if (now != live)
			{
				live = now;
				foreach (var c in components.ToArray())
				{
					c.Live(now);
				}
			}
			foreach (var t in transform.children.ToArray())
			{
				t.gameObject.Sync();
			}
		}

		internal GameObject Clone(Dictionary<Object, Object> map)
		{
			var go = new GameObject(name) { active = active };
			map[this] = go;
			map[transform] = go.transform;
			foreach (var c in components.Skip(1))
			{
				var copy = (Component)Activator.CreateInstance(c.GetType());
				copy.gameObject = go;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (var t in transform.children)
			{
				Transform child = t.gameObject.Clone(map).transform;
				child.parentTransform = go.transform;
				go.transform.children.Add(child);
			}
			return go;
		}
	}

	public class Component : Object
	{
		internal bool awoken, on, started;

		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		internal override bool Alive => gameObject.Alive;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

		public T GetComponentInParent<T>()
		{
			T found = GetComponent<T>();
			return found != null || transform.parent is null ? found : transform.parent.GetComponentInParent<T>();
		}

		// Awake once, then OnEnable or OnDisable as the object enters or leaves the active hierarchy.
		internal void Live(bool value)
		{
			if (value && !awoken)
			{
				awoken = true;
				Call("Awake");
			}
			if (on == value || gameObject.live != value)
			{
				return;
			}
			on = value;
			if (!value)
			{
				Host.routines.RemoveAll(r => r.owner == this);
			}
			Call(value ? "OnEnable" : "OnDisable");
		}

		// Finds the method by name, of any access, in the class and its bases.
		internal bool Call(string method, object arg = null)
		{
			for (var type = GetType(); type != typeof(Component); type = type.BaseType)
			{
				var m = type.GetMethods(Host.Declared).FirstOrDefault(m => m.Name == method && m.GetParameters().Length < 2);
				if (m != null)
				{
					m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg });
					return true;
				}
			}
			return false;
		}
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine) => Host.Run(this, routine);
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent => parentTransform;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		/// <summary>
		/// Positions stay as they are, where Unity's one-argument SetParent keeps the world
		/// position and so may change the anchored position.
		/// </summary>
		public void SetParent(Transform parent)
		{
			parentTransform?.children.Remove(this);
			parentTransform = parent;
			parent?.children.Add(this);
			gameObject.Sync();
		}

		public void SetAsFirstSibling()
		{
			parentTransform?.children.Remove(this);
			parentTransform?.children.Insert(0, this);
		}

		public void SetAsLastSibling()
		{
			parentTransform?.children.Remove(this);
			parentTransform?.children.Add(this);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
		public Vector2 sizeDelta;
	}

	public class ScriptableObject : Object
	{
	}

	public static class Resources
	{
		public static T[] FindObjectsOfTypeAll<T>() where T : Object => Object.all.OfType<T>().Where(o => o.Alive).ToArray();
	}
}
