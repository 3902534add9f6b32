using UnityEngine;

/// <summary>
/// The player's objective: whether it is active, the area it leads to, and what the player brings.
/// </summary>
public class Objective
{
	public bool Active;
	public MapArea GoalMapArea;
	public Inventory Inventory = new Inventory();
}

public class Inventory
{
	public Sub Sub;
}

public class Sub
{
	public Sprite PlayerIcon;
}
