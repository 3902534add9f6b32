/*
 * Helpers for UI objects: clone a prefab under a parent, optionally setting its anchored position;
 * destroy every child of a parent; fetch a component or add it; and place a hover box at a target.
 */
using UnityEngine;

public static class UIUtils
{
	public static GameObject InstantiatePrefab(GameObject prefab, Transform parent)
	{
		return Object.Instantiate(prefab, parent);
	}

	public static GameObject InstantiatePrefab(GameObject prefab, Transform parent, Vector2 position)
	{
		GameObject go = InstantiatePrefab(prefab, parent);
		go.GetComponent<RectTransform>().anchoredPosition = position;
		return go;
	}

	public static void ClearChildren(Transform parent)
	{
		for (int i = parent.childCount - 1; i >= 0; i--)
		{
			Object.Destroy(parent.GetChild(i).gameObject);
		}
	}

	public static T GetOrAddComponent<T>(GameObject go) where T : Component
	{
		T component = go.GetComponent<T>();
		return component != null ? component : go.AddComponent<T>();
	}

	// Places the box at the target.
	public static void PositionHoverBox(RectTransform target, RectTransform box, RectTransform parent)
	{
		box.anchoredPosition = target.anchoredPosition;
	}
}
