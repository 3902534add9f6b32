using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The state of the game in play: where the player is, the objective, and the save data, which keeps
/// the team and the characters at base that the team screen hands over.
/// </summary>
public class GameState : MonoBehaviour
{
	public static GameState instance;
	public static MapArea CurrentMapArea;
	public static Objective CurrentObjective;

	public SaveData SaveData = new SaveData();

	public static List<Character> Team => instance.SaveData.Team;

	void Awake()
	{
		instance = this;
	}

	void OnEnable()
	{
		GameEvents.Events.instance.AddListener<GameEvents.UpdateCharactersEvent>(onUpdateCharacters);
	}

	void OnDisable()
	{
		GameEvents.Events.instance.RemoveListener<GameEvents.UpdateCharactersEvent>(onUpdateCharacters);
	}

	private void onUpdateCharacters(GameEvents.UpdateCharactersEvent e)
	{
		SaveData.Team = e.Team;
		SaveData.SendToBase = e.SendToBase;
	}
}

public class SaveData
{
	public List<Character> Team = new List<Character>();
	public List<Character> SendToBase = new List<Character>();
	public int MaxObjectiveTeamSize;
}
