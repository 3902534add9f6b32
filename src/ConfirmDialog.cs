using TMPro;
using UnityEngine;

/// <summary>
/// Hears OpenConfirmEvent: shows the dialog with its message; yes or no hides it and answers the
/// event's action with true or false.
/// </summary>
public class ConfirmDialog : MonoBehaviour
{
	[SerializeField]
	private GameObject dialog;
	[SerializeField]
	private TextMeshProUGUI message;
	[SerializeField]
	private ButtonUI yesButton;
	[SerializeField]
	private ButtonUI noButton;

	private System.Action<bool> action;

	void Awake()
	{
		yesButton.OnClick = () => close(true);
		noButton.OnClick = () => close(false);
		dialog.SetActive(false);
	}

	void OnEnable()
	{
		GameEvents.Events.instance.AddListener<GameEvents.OpenConfirmEvent>(onOpenConfirm);
	}

	void OnDisable()
	{
		GameEvents.Events.instance.RemoveListener<GameEvents.OpenConfirmEvent>(onOpenConfirm);
	}

	private void onOpenConfirm(GameEvents.OpenConfirmEvent e)
	{
		action = e.Action;
		message.text = e.Message;
		dialog.SetActive(true);
	}

	private void close(bool confirmed)
	{
		dialog.SetActive(false);
		action(confirmed);
	}
}
