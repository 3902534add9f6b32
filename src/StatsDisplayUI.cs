/*
 * Ensures a UIPanel exists and registers it for input whenever SetCharacter is called.
 */
using UnityEngine;

public class StatsDisplayUI : MonoBehaviour
{
	private UIPanel panel;

	void Awake()
	{
		panel = UIUtils.GetOrAddComponent<UIPanel>(gameObject);
	}

	public void SetCharacter(Character details)
	{
		InputConsolidated.AddPanel(panel);
	}
}
