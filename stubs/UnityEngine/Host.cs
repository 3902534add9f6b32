// Host's part of the Unity stand-in: what the engine's player loop, its input and its scene files do.
// The example and the tests drive the game through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Host
	{
		internal const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		internal static readonly List<Routine> routines = new List<Routine>();

		// One frame of 1/60 s: Start where it is due, then the coroutines and tweens that are due.
		public static void Frame()
		{
			Time.deltaTime = 1 / 60f;
			Time.time += Time.deltaTime;
			foreach (var c in Object.all.OfType<Component>().Where(c => c.on && !c.started).ToArray())
			{
				c.started = true;
				c.Call("Start");
			}
			foreach (var r in routines.ToArray())
			{
				if (Time.time > r.at && routines.Contains(r) && !r.Step())
				{
					routines.Remove(r);
				}
			}
		}

		public static void Advance(float seconds)
		{
			for (float end = Time.time + seconds; Time.time < end;)
			{
				Frame();
			}
		}

		public static void Click(GameObject target)
		{
			Button button = target.GetComponent<Button>();
			if (button && button.on && button.interactable)
			{
				button.onClick.Invoke();
			}
		}

		public static void PointerEnter(GameObject target)
		{
			Vector2 position = target.GetComponent<RectTransform>().anchoredPosition;
			Input.mousePosition = new Vector3(position.x, position.y, 0);
			EventSystem.current.pointerOver = target;
			foreach (var handler in target.components.OfType<IPointerEnterHandler>())
			{
				handler.OnPointerEnter(new PointerEventData());
			}
		}

		public static void PointerExit(GameObject target)
		{
			EventSystem.current.pointerOver = null;
			foreach (var handler in target.components.OfType<IPointerExitHandler>())
			{
				handler.OnPointerExit(new PointerEventData());
			}
		}

		// What a scene file does: sets serialized fields by name.
		public static void Set(Object target, params (string field, object value)[] fields)
		{
			foreach (var (field, value) in fields)
			{
				Fields(target.GetType()).First(f => f.Name == field).SetValue(target, value);
			}
		}

		// Unloads the scene: destroys every object and asset.
		public static void Clear()
		{
			foreach (var o in Object.all.ToArray())
			{
				if (o is ScriptableObject || o is GameObject go && go.transform.parent is null)
				{
					Object.Destroy(o);
				}
			}
			Object.all.Clear();
		}

		internal static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (; type != null; type = type.BaseType)
			{
				foreach (var f in type.GetFields(Declared))
				{
					yield return f;
				}
			}
		}

		// A coroutine runs at once to its first yield.
		internal static void Run(Component owner, IEnumerator routine)
		{
			var r = new Routine { owner = owner, routine = routine };
			if (r.Step())
			{
				routines.Add(r);
			}
		}
	}

	internal class Routine
	{
		public Component owner;
		public IEnumerator routine;
		public float at;

		// null waits a frame; WaitForSeconds waits its time.
		public bool Step()
		{
			if (!routine.MoveNext())
			{
				return false;
			}
			at = Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
			return true;
		}
	}
}
