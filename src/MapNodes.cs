using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A node of a screen map: its name, the names of the nodes it links to, its place on the screen
/// and on the grid, and the object drawn for it.
/// </summary>
public interface IScreenNode
{
	string NodeName { get; }
	List<string> NodeConnections { get; }
	Vector2 Position { get; }
	Vector2 GridLocation { get; }
	GameObject Object { get; set; }
	Vector2 Direction { get; set; }
	bool Completed { get; }
}

public abstract class ScreenNode : IScreenNode
{
	public string NodeName { get; set; }
	public List<string> NodeConnections { get; set; } = new List<string>();
	public Vector2 Position { get; set; }
	public Vector2 GridLocation { get; set; }
	public GameObject Object { get; set; }
	public Vector2 Direction { get; set; }
	public bool Completed { get; set; }
}

public class MapArea : ScreenNode
{
}

public class Mission : ScreenNode
{
	public enum Difficulty { NONE, EASY, MEDIUM, HARD }
}
