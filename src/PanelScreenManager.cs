using UnityEngine;

/// <summary>
/// Shows one screen at a time: a ShowScreenEvent shows that screen's object, hides the others and
/// sends the shown one Startup. MAIN, the first, is the main screen.
/// </summary>
public class PanelScreenManager : MonoBehaviour
{
	public enum Screen { MAIN, TEAM, CONTROLS }

	[SerializeField]
	private GameObject[] screens;

	void OnEnable()
	{
		GameEvents.Events.instance.AddListener<GameEvents.ShowScreenEvent<Screen>>(onShowScreen);
	}

	void OnDisable()
	{
		GameEvents.Events.instance.RemoveListener<GameEvents.ShowScreenEvent<Screen>>(onShowScreen);
	}

	private void onShowScreen(GameEvents.ShowScreenEvent<Screen> e)
	{
		for (int i = 0; i < screens.Length; i++)
		{
			screens[i].SetActive(i == (int)e.Screen);
		}
		screens[(int)e.Screen].SendMessage("Startup", null, SendMessageOptions.DontRequireReceiver);
	}
}
