using UnityEngine.EventSystems;

/// <summary>
/// The map node prefab's button: a click selects its node; the pointer entering or leaving it
/// hovers the node or nothing.
/// </summary>
public class MapNodeButton : ButtonUI, IPointerEnterHandler, IPointerExitHandler
{
	private IScreenNode node;

	public void SetNode(IScreenNode node)
	{
		this.node = node;
	}

	protected override void onClick()
	{
		GameEvents.Events.instance.Raise(new GameEvents.SelectMapNodeEvent { Node = node });
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		GameEvents.Events.instance.Raise(new GameEvents.HoverMapNodeEvent { Node = node });
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		GameEvents.Events.instance.Raise(new GameEvents.HoverMapNodeEvent());
	}
}
