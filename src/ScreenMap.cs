/*
 * A map of screen nodes: the nodes, where the player starts and currently is, and the grid's size.
 */
using System.Collections.Generic;
using UnityEngine;

public interface IScreenMap
{
	List<IScreenNode> Nodes { get; }
	IScreenNode StartNode { get; }
	IScreenNode CurrentNode { get; set; }
	Vector2 GridArea { get; }
}

public class ScreenMap : IScreenMap
{
	public List<IScreenNode> Nodes { get; set; }
	public IScreenNode StartNode { get; set; }
	public IScreenNode CurrentNode { get; set; }
	public Vector2 GridArea { get; set; }
}
