using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A grid of items made from gridItemPrefab, under this object.
/// </summary>
public class ItemGrid : MonoBehaviour
{
	[SerializeField]
	protected GameObject gridItemPrefab;

	protected GameObject addToGrid()
	{
		return UIUtils.InstantiatePrefab(gridItemPrefab, transform);
	}

	// Removes every item; resetSelection also clears the selection, which may have been one of them.
	protected void clearGrid(bool resetSelection)
	{
		UIUtils.ClearChildren(transform);
		if (resetSelection && EventSystem.current)
		{
			EventSystem.current.SetSelectedGameObject(null);
		}
	}
}
