/// <summary>
/// Shows the hover card of the node under the pointer, and none when the pointer leaves it.
/// </summary>
public class WorldMapNodeDetails : MapNodeDetails
{
	void OnEnable()
	{
		GameEvents.Events.instance.AddListener<GameEvents.HoverMapNodeEvent>(onHoverNode);
	}

	void OnDisable()
	{
		GameEvents.Events.instance.RemoveListener<GameEvents.HoverMapNodeEvent>(onHoverNode);
	}

	private void onHoverNode(GameEvents.HoverMapNodeEvent e)
	{
		clearNodeCards();
		if (e.Node != null)
		{
			showNodeCard(e.Node.Object.GetComponent<UnityEngine.RectTransform>(), e.Node, GameState.CurrentObjective);
		}
	}
}
