using TMPro;
using UnityEngine;

/// <summary>
/// A map node's hover card, plain or for the objective: shows the node's name.
/// </summary>
public class NodeCard : MonoBehaviour
{
	public void SetNode(IScreenNode node)
	{
		GetComponentInChildren<TextMeshProUGUI>().text = node.NodeName;
	}
}
