using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A panel of selectable UI: the object to select first, and the selection, which null clears.
/// </summary>
public class UIPanel : MonoBehaviour
{
	public GameObject defaultSelect;

	public void Select(GameObject selected)
	{
		EventSystem.current.SetSelectedGameObject(selected);
	}
}
