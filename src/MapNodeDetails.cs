/*
 * Shows a hover card for a map node under parent, positioned relative to the hovered element, and
 * clears existing cards. The objective card is used for a node tied to an active objective;
 * otherwise the plain card is used, if one is assigned.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public abstract class MapNodeDetails : MonoBehaviour
{
	#region UI Elements
	[SerializeField]
	private RectTransform parent;
	[SerializeField]
	private GameObject hoverPrefab;
	[SerializeField]
	private GameObject objectiveHoverPrefab;
	#endregion

	protected virtual void Awake()
	{
		clearNodeCards();
	}

	protected void showNodeCard(RectTransform relativeRt, IScreenNode node, Objective objective)
	{
		GameObject go = null;
		if (objectiveHoverPrefab && objective != null && objective.Active)
		{
			// && binds tighter than ||, so the card applies to a MapArea that is the objective's
			// goal area, or to any Mission while the objective is active.
			if (node is MapArea && objective.GoalMapArea == node || node is Mission)
			{
				go = UIUtils.InstantiatePrefab(objectiveHoverPrefab, parent);
				if (go.activeInHierarchy)
				{
					go.SendMessage("SetNode", node);
				}
			}
		}
		if (go == null && hoverPrefab)
		{
			go = UIUtils.InstantiatePrefab(hoverPrefab, parent);
			if (go.activeInHierarchy)
			{
				go.SendMessage("SetNode", node);
			}
		}

		// SetNode and positioning are skipped when the new instance is inactive in the hierarchy.
		if (go != null && go.activeInHierarchy)
		{
			RectTransform rt = go.GetComponent<RectTransform>();
			UIUtils.PositionHoverBox(relativeRt, rt, parent);
		}
	}

	protected void clearNodeCards()
	{
		UIUtils.ClearChildren(parent);
	}

	private Vector2 getAdjustedPivot(RectTransform rect)
	{
		float x = rect.anchoredPosition.x > 0 ? 1 : 0;
		float y = rect.anchoredPosition.y > 0 ? 1 : 0;

		return new Vector2(x, y);
	}
}
