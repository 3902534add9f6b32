/*
 * Button shown and clickable only for the current map area; clicking it does nothing.
 */
using UnityEngine;

public class MapAreaMissionsButton : ButtonUI
{
	MapArea mapArea;

	public void SetMapArea(MapArea mapArea)
	{
		this.mapArea = mapArea;
		Interactable = GameState.CurrentMapArea == mapArea;
		Visible = GameState.CurrentMapArea == mapArea;
	}

	protected override void onClick()
	{
	}
}
