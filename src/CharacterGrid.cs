using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// The team or the base on the team screen: an item per character, whose click chooses it.
/// </summary>
public class CharacterGrid : ItemGrid
{
	public void SetCharacters(List<Character> characters)
	{
		clearGrid(true);
		foreach (var character in characters)
		{
			GameObject item = addToGrid();
			item.GetComponentInChildren<TextMeshProUGUI>().text = character.Name;
			item.GetComponent<ButtonUI>().OnClick = () => GameEvents.Events.instance.Raise(new GameEvents.ChooseCharacterEvent
			{
				Character = character
			});
		}
	}
}
