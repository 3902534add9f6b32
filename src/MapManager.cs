/*
 * Draws a map as a grid of node buttons, animates a player marker between connected nodes and
 * draws connection lines between nodes. SetMap starts the showMapNodes coroutine, which clears and
 * sizes the layers, builds the nodes nearest-to-start first, wires explicit navigation between
 * grid neighbours, reveals the nodes one by one, places the player marker and raises
 * UpdateMapEvent. After that, events drive the map. Selecting a connected node raises
 * PlayerNodeMoveEvent, and onMovePlayer tweens the marker to that node. When the tween ends,
 * PlayerNodeMoveCompleteEvent makes the node current, and the UpdateMapEvent this raises redraws
 * the active lines. isMoving and isMovementLocked block new moves during a tween, and isMapDrawn
 * decides whether a move only sets the starting node.
 */
using DG.Tweening;
using Scripts.Core.Tools.UIShapes;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public abstract class MapManager : MonoBehaviour
{
	#region UI Elements
	[SerializeField]
	protected RectTransform parent;
	[SerializeField]
	protected RectTransform hoverLineParent;
	[SerializeField]
	protected RectTransform activeLineParent;
	[SerializeField]
	protected GameObject mapNodePrefab;
	[SerializeField]
	protected GameObject playerNodePrefab;
	[SerializeField]
	protected GameObject connectionLinePrefab;
	#endregion

	/// <summary>
	/// Set by SetMap; most handlers below read it and its CurrentNode.
	/// </summary>
	protected IScreenMap map;
	/// <summary>
	/// While true, selections raise no move and onMovePlayer ignores moves; it is set at the start
	/// of a tween and cleared when the tween completes.
	/// </summary>
	protected bool isMovementLocked;

	private RectTransform playerRT;
	private Image playerRtIcon;
	private bool isMoving;
	/// <summary>
	/// False while showMapNodes runs; during that time a PlayerNodeMoveEvent only records the
	/// starting node, without animation.
	/// </summary>
	private bool isMapDrawn;

	private UIPanel panel;

	protected virtual void Awake()
	{
		// Removes any children already under the layers before a map is set.
		clearMap();
		panel = GetComponentInParent<UIPanel>();
	}

	protected virtual void OnEnable()
	{
		// Reset on each enable so flags left set by an earlier move do not block input.
		isMoving = false;
		isMovementLocked = false;
		GameEvents.Events.instance.AddListener<GameEvents.PlayerNodeMoveEvent>(onMovePlayer);
		GameEvents.Events.instance.AddListener<GameEvents.HoverMapNodeEvent>(onHoverNode);
		GameEvents.Events.instance.AddListener<GameEvents.SelectMapNodeEvent>(onSelectNode);
		GameEvents.Events.instance.AddListener<GameEvents.PlayerNodeMoveCompleteEvent>(onMoveComplete);
		GameEvents.Events.instance.AddListener<GameEvents.ClearMapEvent>(onClearMap);
		GameEvents.Events.instance.AddListener<GameEvents.UpdateMapEvent>(onUpdateMap);
		GameEvents.Events.instance.AddListener<GameEvents.ShowCharacterEvent>(onShowCharacter);
	}

	protected virtual void OnDisable()
	{
		// Must mirror the listener list in OnEnable, or a disabled manager keeps reacting to
		// events.
		GameEvents.Events.instance.RemoveListener<GameEvents.PlayerNodeMoveEvent>(onMovePlayer);
		GameEvents.Events.instance.RemoveListener<GameEvents.HoverMapNodeEvent>(onHoverNode);
		GameEvents.Events.instance.RemoveListener<GameEvents.SelectMapNodeEvent>(onSelectNode);
		GameEvents.Events.instance.RemoveListener<GameEvents.PlayerNodeMoveCompleteEvent>(onMoveComplete);
		GameEvents.Events.instance.RemoveListener<GameEvents.ClearMapEvent>(onClearMap);
		GameEvents.Events.instance.RemoveListener<GameEvents.UpdateMapEvent>(onUpdateMap);
		GameEvents.Events.instance.RemoveListener<GameEvents.ShowCharacterEvent>(onShowCharacter);
	}

	protected virtual void Start()
	{
	}

	private void onShowCharacter(GameEvents.ShowCharacterEvent e)
	{
		//WORKAROUND Clar current selection to avoid residual highlight
		if (e.Character == null)
		{
			panel.Select(null);
		}
	}

	protected virtual void onUpdateMap(GameEvents.UpdateMapEvent e)
	{
		// Several managers may listen, so only the one showing this map redraws.
		if (map == e.Map)
		{
			updateMap();
		}
	}

	private void onClearMap(GameEvents.ClearMapEvent e)
	{
		clearMap();
	}

	protected virtual void onSelectNode(GameEvents.SelectMapNodeEvent e)
	{
		// Connections are node names, so the selected node's name must appear in the current
		// node's list for a move to be raised.
		if (!isMovementLocked && map.CurrentNode.NodeConnections.Contains(e.Node.NodeName))
		{
			GameEvents.Events.instance.Raise(new GameEvents.PlayerNodeMoveEvent
			{
				Node = e.Node
			});
		}
	}

	protected virtual void onHoverNode(GameEvents.HoverMapNodeEvent e)
	{
		// Hovering any node other than the current one adds orange lines to its neighbours;
		// hovering the current node or nothing clears them.
		if (e.Node != null && e.Node != map.CurrentNode)
		{
			foreach (var connection in e.Node.NodeConnections)
			{
				// Skips the link back to the current node, which the active blue lines already
				// show.
				if (connection != map.CurrentNode.NodeName)
				{
					// Each connection name must match a node in map.Nodes, or First throws.
					var connectedNode = map.Nodes.Where(m => m.NodeName == connection).First();
					createLine(e.Node.Position, connectedNode.Position, hoverLineParent, GameColors.Orange);
				}
			}
		}
		else
		{
			clearLines(hoverLineParent);
		}
	}

	protected virtual void onMovePlayer(GameEvents.PlayerNodeMoveEvent e)
	{
		Debug.LogFormat("onMovePlayer: player {0}, moving {1}, locked {2}, next node {3}", playerRT != null, isMoving, isMovementLocked, map.CurrentNode != e.Node);
		// Before drawing finishes, the event only records the start node and the panel's default
		// selection.
		if (!isMapDrawn)
		{
			Debug.Log("set player initial position");
			map.CurrentNode = e.Node;
			panel.defaultSelect = e.Node.Object;
		}
		else if (map.CurrentNode != e.Node && playerRT != null && !isMoving && !isMovementLocked)
		{
			// Normalized move direction, stored on the target node; the icon is mirrored when
			// moving right, e.g. moving from (0,0) to (100,20) gives dir.x > 0 and scale x = -1.
			Vector2 dir = (e.Node.Position - map.CurrentNode.Position).normalized;
			e.Node.Direction = dir;
			playerRtIcon.transform.localScale = new Vector3(dir.x > 0 ? -1 : 1, 1, 1);

			// Both flags are set before the 0.75 s tween. They are cleared in OnComplete before
			// the complete event is raised, so handlers of that event can start another move.
			isMoving = true;
			isMovementLocked = true;
			playerRT.DOAnchorPos(e.Node.Position, 0.75f).OnComplete(() =>
			{
				isMoving = false;
				isMovementLocked = false;
				GameEvents.Events.instance.Raise(new GameEvents.PlayerNodeMoveCompleteEvent
				{
					Node = e.Node
				});
			});
		}
	}

	protected virtual void onMoveComplete(GameEvents.PlayerNodeMoveCompleteEvent e)
	{
		setCurrentNode(e.Node);
	}

	private void setCurrentNode(IScreenNode node)
	{
		// Raising UpdateMapEvent here loops back through onUpdateMap to redraw the active lines
		// for the new node.
		map.CurrentNode = node;
		panel.defaultSelect = node.Object;
		GameEvents.Events.instance.Raise(new GameEvents.UpdateMapEvent
		{
			Map = map
		});
	}

	private void connectCurrentNodes()
	{
		// Redraws bright blue lines from the current node to every node it connects to, replacing
		// the previous set.
		if (activeLineParent && map.CurrentNode != null)
		{
			clearLines(activeLineParent);
			foreach (var connection in map.CurrentNode.NodeConnections)
			{
				var connectedNode = map.Nodes.Where(m => m.NodeName == connection).First();
				createLine(map.CurrentNode.Position, connectedNode.Position, activeLineParent, GameColors.BlueBright);
			}
		}
	}

	private bool isPreviousWorldNodeComplete(string node)
	{
		// True if any node with this name is completed.
		return map.Nodes.Where(a => a.NodeName == node && a.Completed).Any();
	}

	#region Methods
	private void updateMap()
	{
		connectCurrentNodes();
	}

	private void clearMap()
	{
		// Children of parent include the node objects and the player marker, so both are destroyed
		// along with both line sets.
		if (parent)
		{
			UIUtils.ClearChildren(parent);
		}
		if (activeLineParent)
		{
			clearLines(activeLineParent);
		}
		if (hoverLineParent)
		{
			clearLines(hoverLineParent);
		}
	}

	protected void clearLines(Transform lineParent)
	{
		if (lineParent)
		{
			UIUtils.ClearChildren(lineParent);
		}
	}

	public virtual void SetMap(IScreenMap map)
	{
		this.map = map;
		StartCoroutine(showMapNodes(map.Nodes));
	}

	protected IEnumerator showMapNodes(List<IScreenNode> nodes)
	{
		Debug.Log("show nodes " + nodes.Count);
		isMapDrawn = false;
		clearMap();
		sizeMapAreas();

		// Sorted by squared grid distance from the start node, so nodes appear spreading outward:
		// with the start at (0,0), (1,0) scores 1, (1,1) scores 2 and (2,0) scores 4. The lazy
		// query is re-run by each loop below with the same result.
		var nodesByDistance = nodes.OrderBy(n => (map.StartNode.GridLocation - n.GridLocation).sqrMagnitude);

		yield return null;

		foreach (var node in nodesByDistance)
		{
			// Every node object must exist before navigation is wired, because getNodeNav links to
			// neighbours' Objects; hence the separate passes.
			node.Object = createMapNode(node);
			if (panel && map.CurrentNode == node)
			{
				panel.defaultSelect = node.Object;
			}
			node.Object.SetActive(false);
		}

		foreach (var node in nodesByDistance)
		{
			Button button = node.Object.GetComponent<Button>();
			button.navigation = getNodeNav(node);
		}

		// One node is revealed every 0.0125 s, so 40 nodes take about 0.5 s.
		foreach (var node in nodesByDistance)
		{
			node.Object.SetActive(true);
			yield return new WaitForSeconds(0.0125f);
		}

		if (playerNodePrefab)
		{
			GameObject playerNode = UIUtils.InstantiatePrefab(playerNodePrefab, parent);
			// The second sibling call wins, leaving the marker drawn above the nodes.
			playerNode.transform.SetAsFirstSibling();
			playerRT = playerNode.GetComponent<RectTransform>();
			playerRtIcon = playerNode.GetComponentInChildren<Image>();
			// Needs map.CurrentNode set beforehand, for example by a PlayerNodeMoveEvent raised
			// before drawing finished.
			playerRT.anchoredPosition = map.CurrentNode.Position;
			playerNode.transform.SetAsLastSibling();

			// Replaces the marker icon with the current objective's sub icon when there is one.
			if (GameState.CurrentObjective != null && GameState.CurrentObjective.Inventory.Sub != null)
			{
				playerNode.GetComponentInChildren<Image>().sprite = GameState.CurrentObjective.Inventory.Sub.PlayerIcon;
			}
		}
		// After a short pause, the current node is selected and UpdateMapEvent draws the active
		// lines; only then is the map marked drawn and the subclass hook called.
		yield return new WaitForSeconds(0.1f);
		if (panel)
		{
			panel.Select(map.CurrentNode.Object);
		}
		GameEvents.Events.instance.Raise(new GameEvents.UpdateMapEvent
		{
			Map = map
		});
		isMapDrawn = true;
		mapDrawCompleted();
	}

	protected virtual void mapDrawCompleted()
	{
	}

	protected void sizeMapAreas()
	{
		if (parent)
		{
			// All three layers share GridArea so node positions and line points use the same
			// coordinate space.
			parent.sizeDelta = map.GridArea;
		}
		if (hoverLineParent)
		{
			hoverLineParent.sizeDelta = map.GridArea;
		}
		if (activeLineParent)
		{
			activeLineParent.sizeDelta = map.GridArea;
		}
	}

	protected virtual GameObject createMapNode(IScreenNode node)
	{
		GameObject nodeObject = UIUtils.InstantiatePrefab(mapNodePrefab, parent, node.Position);
		// Invokes any SetNode method on the instance's components.
		nodeObject.SendMessage("SetNode", node);
		return nodeObject;
	}

	protected void createLine(Vector2 origin, Vector2 destination, Transform lineParent, Color color, float width = 1.0f)
	{
		if (lineParent)
		{
			UILine line = UIUtils.InstantiatePrefab(connectionLinePrefab, lineParent).GetComponent<UILine>();
			line.Positions = new List<Vector2>
			{
				origin + new Vector2(+0, +0), destination + new Vector2(+0, +0)
			};
			line.color = color;
			line.Width = width;
		}
	}

	private UnityEngine.UI.Navigation getNodeNav(IScreenNode node)
	{
		// Neighbours are nodes one grid step away on one axis and equal on the other, e.g. for
		// (2,3): up (2,4), down (2,2), right (3,3), left (1,3). A missing neighbour leaves that
		// direction null, so Explicit mode goes nowhere in that direction.
		var navUp = map.Nodes.FirstOrDefault(n => n.GridLocation.x.Approximately(node.GridLocation.x) && (n.GridLocation.y - node.GridLocation.y).Approximately(+1));
		var navDown = map.Nodes.FirstOrDefault(n => n.GridLocation.x.Approximately(node.GridLocation.x) && (n.GridLocation.y - node.GridLocation.y).Approximately(-1));
		var navRight = map.Nodes.FirstOrDefault(n => n.GridLocation.y.Approximately(node.GridLocation.y) && (n.GridLocation.x - node.GridLocation.x).Approximately(+1));
		var navLeft = map.Nodes.FirstOrDefault(n => n.GridLocation.y.Approximately(node.GridLocation.y) && (n.GridLocation.x - node.GridLocation.x).Approximately(-1));

		var nav = new UnityEngine.UI.Navigation()
		{
			mode = Navigation.Mode.Explicit,
			selectOnUp = navUp != null ? navUp.Object.GetComponent<Selectable>() : null,
			selectOnDown = navDown != null ? navDown.Object.GetComponent<Selectable>() : null,
			selectOnLeft = navLeft != null ? navLeft.Object.GetComponent<Selectable>() : null,
			selectOnRight = navRight != null ? navRight.Object.GetComponent<Selectable>() : null
		};
		return nav;
	}
	#endregion
}
