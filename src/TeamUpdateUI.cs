/*
 * Lets the player move characters between the objective team and the send-to-base list. Startup
 * copies both lists from game state, so edits stay local until the player confirms. A confirmed
 * dialog raises UpdateCharactersEvent with both lists and shows the screen selection. Showing or
 * choosing a character toggles it between the two grids within the team size limits, and every
 * change re-sends both lists to their grids.
 */
using I2.Loc;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

public class TeamUpdateUI : MonoBehaviour
{
	[SerializeField]
	private GameObject teamGrid;
	[SerializeField]
	private GameObject baseGrid;
	[SerializeField]
	private ButtonUI doneButton;
	[SerializeField]
	private TextMeshProUGUI teamSizeDisplay;

	private List<Character> team;
	private List<Character> toBase;

	private UIPanel panel;

	void Awake()
	{
		if (doneButton)
		{
			// The done button's callback is wired once, in Awake.
			doneButton.OnClick = onClickDone;
		}
		panel = UIUtils.GetOrAddComponent<UIPanel>(gameObject);
	}

	void OnEnable()
	{
		GameEvents.Events.instance.AddListener<GameEvents.ShowCharacterEvent>(onShowCharacter);
		GameEvents.Events.instance.AddListener<GameEvents.ChooseCharacterEvent>(onChooseCharacter);
	}

	void OnDisable()
	{
		GameEvents.Events.instance.RemoveListener<GameEvents.ShowCharacterEvent>(onShowCharacter);
		GameEvents.Events.instance.RemoveListener<GameEvents.ChooseCharacterEvent>(onChooseCharacter);
		// The panel leaves consolidated input on disable; updateGrids adds it back after every
		// change.
		InputConsolidated.RemovePanel(panel);
	}

	public void Startup()
	{
		// Copies are used so changes can be discarded if the confirm dialog is declined.
		team = new List<Character>(GameState.Team);
		toBase = new List<Character>(GameState.instance.SaveData.SendToBase);
		if (teamSizeDisplay)
		{
			teamSizeDisplay.text = string.Format(ScriptLocalization.code_team_choose, GameState.instance.SaveData.MaxObjectiveTeamSize);
		}
		updateGrids();
	}

	private void updateGrids()
	{
		if (teamGrid)
		{
			teamGrid.SendMessage("SetCharacters", team);
		}
		if (baseGrid)
		{
			baseGrid.SendMessage("SetCharacters", toBase);
		}
		InputConsolidated.AddPanel(panel);
	}

	private void onShowCharacter(GameEvents.ShowCharacterEvent e)
	{
		switchCharacter(e.Character);
	}

	private void onChooseCharacter(GameEvents.ChooseCharacterEvent e)
	{
		switchCharacter(e.Character);
	}

	private void switchCharacter(Character character)
	{
		// The team keeps at least one member and at most MaxObjectiveTeamSize. With a maximum of 4
		// and four members, choosing a base character does nothing, and the last team member
		// cannot be moved. Characters in neither list are ignored.
		if (team.Contains(character) && team.Count > 1)
		{
			team.Remove(character);
			toBase.Add(character);
			updateGrids();
		}
		else if (toBase.Contains(character) && team.Count < GameState.instance.SaveData.MaxObjectiveTeamSize)
		{
			team.Add(character);
			toBase.Remove(character);
			updateGrids();
		}
	}

	private void onClickDone()
	{
		GameEvents.Events.instance.Raise(new GameEvents.OpenConfirmEvent
		{
			Message = ScriptLocalization.code_team_edit_confirm,
			Action = (bool done) =>
			{
				// Declining leaves the local lists as edited and the screen open.
				if (done)
				{
					GameEvents.Events.instance.Raise(new GameEvents.UpdateCharactersEvent
					{
						Team = team,
						SendToBase = toBase
					});
					GameEvents.Events.instance.Raise(new GameEvents.ShowScreenEvent<PanelScreenManager.Screen>());
				}
			}
		});
	}
}
