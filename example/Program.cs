// The example: does Unity's part (the scene, the frames, the clicks and the pointer) and the calls
// that screens not in this code would make, and prints what the screens show after each step.
using System.Collections.Generic;
using System.Linq;
using GameEvents;
using Rewired;
using Scripts.Core.Tools.UIShapes;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static System.Console;

public static class Program
{
	public static void Main()
	{
		// Made first: its EventSystem becomes EventSystem.current, which printMap reads, and this
		// GameState's SaveData is what printTeam shows.
		GameState state = Scene.Game();

		WriteLine("== Class buttons");
		ClassSelectButton[] classes = Scene.ClassButtons();
		print("at start", classes);
		// Clicks Soldier 1, Soldier 2 and Medic in turn; the two soldier buttons share one
		// CharacterClass asset.
		foreach (var button in classes)
		{
			Host.Click(button.gameObject);
			print("click " + button.gameObject.name, classes);
		}

		WriteLine("== Difficulty buttons");
		DifficultyButton[] difficulties = Scene.DifficultyButtons();
		Host.Click(difficulties[0].gameObject);
		print("click EASY", difficulties);
		// The raiders have enemy groupings only at EASY and MEDIUM, so HARD is the difficulty
		// without one.
		Events.instance.Raise(new SelectFactionEvent { Faction = Character.Faction.RAIDERS });
		print("faction RAIDERS, no mission yet", difficulties);
		// A NONE mission lets the player choose any difficulty.
		Scene.SetMission(difficulties, Mission.Difficulty.NONE);
		print("a mission of any difficulty", difficulties);
		Host.Click(difficulties[2].gameObject);
		print("click HARD", difficulties);
		Scene.SetMission(difficulties, Mission.Difficulty.MEDIUM);
		print("a MEDIUM mission", difficulties);
		Host.Click(difficulties[1].gameObject);
		print("click MEDIUM", difficulties);

		WriteLine("== World map");
		ScreenMap map = Scene.WorldMapScene();
		Scene.Map.SetMap(map);
		Host.Advance(0.5f);
		foreach (var node in map.Nodes)
		{
			Navigation nav = node.Object.GetComponent<Button>().navigation;
			// Maps each navigation target back to its node's name, or "-" where a direction has
			// none.
			var links = new[] { nav.selectOnUp, nav.selectOnDown, nav.selectOnLeft, nav.selectOnRight }.Select(s => nameOf(map, s?.gameObject));
			WriteLine($"node {node.NodeName} at {node.Object.GetComponent<RectTransform>().anchoredPosition}, up/down/left/right: {string.Join(" ", links)}");
		}
		printMap("drawn", map);
		// Indexes follow WorldMapScene's list: 0 Port, 1 Reef, 2 Atoll, 3 Trench, 4 Wreck; Atoll
		// and Wreck are hovered one at a time.
		foreach (var node in new[] { map.Nodes[2], map.Nodes[4] })
		{
			Host.PointerEnter(node.Object);
			printMap("pointer on " + node.NodeName, map);
			Host.PointerExit(node.Object);
		}
		printMap("pointer left", map);
		// Port links only to Reef, so Trench is not a neighbour of the current node.
		Host.Click(map.Nodes[3].Object);
		Host.Advance(1);
		printMap("click Trench, not linked", map);
		Host.Click(map.Nodes[1].Object);
		Host.Advance(1);
		printMap("click Reef, 1 s later", map);
		// Atoll and Wreck both link to Reef; the Wreck click comes 0.3 s after the Atoll click.
		Host.Click(map.Nodes[2].Object);
		Host.Advance(0.3f);
		Host.Click(map.Nodes[4].Object);
		printMap("click Atoll, and Wreck 0.3 s later", map);
		Host.Advance(1);
		printMap("1 s later", map);
		// Port and Reef are both MapArea; Cast<MapArea> would throw at Wreck, which is a Mission.
		foreach (var area in map.Nodes.Take(2).Cast<MapArea>())
		{
			Scene.MissionsButton.SetMapArea(area);
			WriteLine($"missions button for {area.NodeName}, current area {GameState.CurrentMapArea.NodeName}: shown {Scene.MissionsButton.Visible}, clickable {Scene.MissionsButton.Interactable}");
		}
		Events.instance.Raise(new ShowCharacterEvent());
		printMap("no character shown", map);
		Events.instance.Raise(new ClearMapEvent());
		printMap("map cleared", map);

		WriteLine("== Team screen");
		Player player = Scene.InputConfiguration();
		// The last action is an empty GameAction, whose HasValue is false.
		Scene.Screens(new GameAction("Pan Cam Horizontal"), new GameAction("Select"), new GameAction("Open Main Menu"), new GameAction("Inventory"), new GameAction());
		Character ada = new Character { Name = "Ada" }, ben = new Character { Name = "Ben" };
		// A team of two at a MaxObjectiveTeamSize of 2, with Cy at base; this replaces the
		// SaveData GameState made.
		state.SaveData = new SaveData { Team = { ada, ben }, SendToBase = { new Character { Name = "Cy" } }, MaxObjectiveTeamSize = 2 };
		// PanelScreenManager activates screens[1], the team object, hides the main and controls
		// objects and sends the team object Startup.
		Events.instance.Raise(new ShowScreenEvent<PanelScreenManager.Screen> { Screen = PanelScreenManager.Screen.TEAM });
		WriteLine(Scene.TeamSize.text);
		printTeam("opened", state);
		// Items are found by their text, so names must be unique, and First throws if the grid
		// shows no such name; each item's click raises ChooseCharacterEvent for its character.
		foreach (var (grid, name) in new[] { (Scene.BaseGrid, "Cy"), (Scene.TeamGrid, "Ada"), (Scene.BaseGrid, "Cy") })
		{
			Host.Click(Scene.Children(grid.transform).First(item => Scene.TextOf(item) == name).gameObject);
			printTeam("click " + name, state);
		}
		Host.Click(Scene.Done.gameObject);
		WriteLine($"click Done: dialog shown {Scene.Dialog.activeSelf}, \"{Scene.Message.text}\"");
		// ConfirmDialog hides the dialog and answers its action with false.
		Host.Click(Scene.No.gameObject);
		printTeam("click No", state);
		Host.Click(Scene.Done.gameObject);
		Host.Click(Scene.Yes.gameObject);
		// The saved lists come from state.SaveData, which GameState replaces whenever an
		// UpdateCharactersEvent is raised.
		printTeam("click Done, then Yes", state);
		Scene.Stats.SetCharacter(ben);

		WriteLine("== Controls");
		Events.instance.Raise(new ShowScreenEvent<PanelScreenManager.Screen> { Screen = PanelScreenManager.Screen.CONTROLS });
		foreach (var row in Scene.Children(Scene.Controls))
		{
			// A row's first two children are its Label and Key texts; Take(2) leaves out the glyph
			// image of mapping rows.
			WriteLine($"{row.gameObject.name}: " + string.Join(", key ", Scene.Children(row).Take(2).Select(text => $"\"{Scene.TextOf(text)}\"")));
		}
		var move = new GameAction("Move Horizontal");
		// On the keyboard map Move Horizontal is D on the positive side and A on the negative.
		WriteLine($"{InputUtility.GetInputLabel(move)}: + {InputUtility.GetKeyCodeDisplay(move, AxisRange.Positive)}, - {InputUtility.GetKeyCodeDisplay(move, AxisRange.Negative)}");
		// Reversed, so the gamepad comes first and the keyboard, the configured last active
		// controller, is set last and stays.
		foreach (var controller in player.controllers.maps.all.Select(m => m.controller).Reverse())
		{
			player.controllers.lastActiveController = controller;
			// Only the gamepad has a glyph asset: joystick name Gamepad, element 0, matching its A
			// Button.
			Sprite glyph = InputUtility.GetGlyph(new GameAction("Select"));
			WriteLine($"on {controller.name}: Select key \"{InputUtility.GetKeyCodeDisplay(new GameAction("Select"))}\", glyph {(glyph ? glyph.name : "none")}");
		}
		Host.PointerEnter(Scene.Controls.gameObject);
		WriteLine($"pointer on the controls: over the UI {InputUtility.PointIsOverUI()}");
		Host.PointerExit(Scene.Controls.gameObject);
		WriteLine($"pointer left: over the UI {InputUtility.PointIsOverUI()}");

		WriteLine("== Web settings");
		var keys = typeof(WebSettings).GetFields();
		// The cast throws if any public field of WebSettings is not a string.
		WriteLine($"{keys.Length} keys, each its own name: {keys.All(f => (string)f.GetValue(null) == f.Name)}");
	}

	private static void print(string step, IEnumerable<ButtonUI> buttons)
	{
		WriteLine($"{step}: " + string.Join(", ", buttons.Select(b => $"{b.gameObject.name} {(b.Selected ? "selected" : "-")}{(b.Interactable ? "" : " (unavailable)")}")));
	}

	private static string nameOf(IScreenMap map, GameObject go)
	{
		// A null or destroyed object gives "-"; First throws if the object belongs to no node.
		return go ? map.Nodes.First(n => n.Object == go).NodeName : "-";
	}

	private static void printMap(string step, IScreenMap map)
	{
		WriteLine($"{step}: {Scene.NodeParent.childCount} objects on the map, current {map.CurrentNode.NodeName}, selected {nameOf(map, EventSystem.current.currentSelectedGameObject)}");
		// The node prefab has no Image and the token prefab does, so the first Image found is
		// taken as the token.
		Image token = Scene.NodeParent.GetComponentInChildren<Image>();
		if (token)
		{
			// A negative x scale, a mirrored token, is reported as facing right.
			WriteLine($"  token at {token.GetComponent<RectTransform>().anchoredPosition}, facing {(token.transform.localScale.x < 0 ? "right" : "left")}, icon {token.sprite.name}");
		}
		WriteLine($"  active lines {lines(Scene.ActiveLines)}; hover lines {lines(Scene.HoverLines)}");
		foreach (var card in Scene.Children(Scene.Cards))
		{
			WriteLine($"  {card.gameObject.name} \"{Scene.TextOf(card)}\" at {card.GetComponent<RectTransform>().anchoredPosition}");
		}
	}

	private static string lines(RectTransform parent)
	{
		var lines = Scene.Children(parent).Select(line => line.GetComponent<UILine>().Positions);
		// Each line prints its first two positions as start-end; an empty parent prints "none".
		return parent.childCount == 0 ? "none" : string.Join(" ", lines.Select(p => $"{p[0]}-{p[1]}"));
	}

	private static string names(GameObject grid)
	{
		return string.Join(", ", Scene.Children(grid.transform).Select(Scene.TextOf));
	}

	private static void printTeam(string step, GameState state)
	{
		string saved(List<Character> characters) => string.Join(", ", characters.Select(c => c.Name));
		WriteLine($"{step}: team [{names(Scene.TeamGrid)}], base [{names(Scene.BaseGrid)}]; saved team [{saved(state.SaveData.Team)}], base [{saved(state.SaveData.SendToBase)}]; main screen shown {Scene.MainScreen.activeSelf}");
	}
}
