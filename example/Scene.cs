// The example's scene, made in code as Unity would load it from the game's scene and prefab files: the
// objects, their components and serialized fields, the assets and Rewired's input configuration.
using System.Collections.Generic;
using System.Linq;
using Rewired;
using Scripts.Core.Tools.UIShapes;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scene
{
	private static GameObject holder;

	public static WorldMap Map;
	public static RectTransform NodeParent, HoverLines, ActiveLines, Cards;
	public static MapAreaMissionsButton MissionsButton;

	public static GameObject MainScreen, TeamGrid, BaseGrid, Dialog;
	public static ButtonUI Done, Yes, No;
	public static TextMeshProUGUI TeamSize, Message;
	public static PCMappingDisplay Controls;
	public static StatsDisplayUI Stats;

	public static GameObject Make(string name, GameObject parent)
	{
		var go = new GameObject(name);
		go.transform.SetParent(parent?.transform);
		return go;
	}

	// Built inactive: its components wake when it is activated, after their fields are set.
	public static GameObject Root(string name)
	{
		GameObject go = Make(name, null);
		go.SetActive(false);
		return go;
	}

	// Prefabs are kept under an inactive object, so that nothing in them runs until they are instantiated.
	private static GameObject prefabs => holder ? holder : holder = Root("Prefabs");

	public static T Add<T>(GameObject parent, string name) where T : Component => Make(name, parent).AddComponent<T>();
	public static RectTransform Rect(GameObject parent, string name) => Make(name, parent).GetComponent<RectTransform>();

	public static T Button<T>(GameObject parent, string name) where T : ButtonUI
	{
		return Add<Button>(parent, name).gameObject.AddComponent<T>();
	}

	public static IEnumerable<Transform> Children(Component parent) => Enumerable.Range(0, parent.transform.childCount).Select(parent.transform.GetChild);
	public static string TextOf(Component component) => component.GetComponentInChildren<TextMeshProUGUI>().text;

	// The event system and the game state.
	public static GameState Game()
	{
		GameObject root = Make("Game", null);
		root.AddComponent<EventSystem>();
		return root.AddComponent<GameState>();
	}

	// Two soldier buttons set with SetClass and a medic button set with SetCharacter.
	public static ClassSelectButton[] ClassButtons()
	{
		GameObject root = Root("Class buttons");
		var soldier = new CharacterClass { Class = Character.ClassType.SOLDIER };
		var buttons = new[] { "Soldier 1", "Soldier 2", "Medic" }.Select(name => Button<ClassSelectButton>(root, name)).ToArray();
		buttons[0].SetClass(soldier);
		buttons[1].SetClass(soldier);
		buttons[2].SetCharacter(new Character { Class = Character.ClassType.MEDIC });
		root.SetActive(true);
		return buttons;
	}

	// A button for each of three difficulties; the raiders have enemy groupings at EASY and MEDIUM only.
	public static DifficultyButton[] DifficultyButtons()
	{
		new EnemyGroupingAsset { Faction = Character.Faction.RAIDERS, Difficulty = Mission.Difficulty.EASY };
		new EnemyGroupingAsset { Faction = Character.Faction.RAIDERS, Difficulty = Mission.Difficulty.MEDIUM };
		GameObject root = Root("Difficulty buttons");
		var buttons = new[] { Mission.Difficulty.EASY, Mission.Difficulty.MEDIUM, Mission.Difficulty.HARD }.Select(difficulty =>
		{
			var button = Button<DifficultyButton>(root, difficulty.ToString());
			button.SetDifficulty(new DifficultyAsset { Difficulty = difficulty });
			return button;
		}).ToArray();
		root.SetActive(true);
		return buttons;
	}

	// What the mission screen would do: hands the chosen mission to the difficulty buttons.
	public static void SetMission(DifficultyButton[] buttons, Mission.Difficulty difficulty)
	{
		var mission = new MissionAsset { Difficulty = difficulty };
		foreach (var button in buttons)
		{
			button.SetMissionAsset(mission);
		}
	}

	// The world map, its node cards and the missions button; a map of Port - Reef - Atoll - Trench with
	// the Wreck mission off the Reef, the player at Port and an objective at Trench.
	public static ScreenMap WorldMapScene()
	{
		GameObject root = Root("World map");
		root.AddComponent<UIPanel>();
		GameObject mapObject = Make("Map", root);
		Map = mapObject.AddComponent<WorldMap>();
		NodeParent = Rect(mapObject, "Nodes");
		HoverLines = Rect(mapObject, "Hover lines");
		ActiveLines = Rect(mapObject, "Active lines");
		Host.Set(Map, ("parent", NodeParent), ("hoverLineParent", HoverLines), ("activeLineParent", ActiveLines),
			("mapNodePrefab", Button<MapNodeButton>(prefabs, "Node").gameObject),
			("playerNodePrefab", Add<Image>(prefabs, "Token").gameObject), ("connectionLinePrefab", Add<UILine>(prefabs, "Line").gameObject));

		Cards = Rect(root, "Cards");
		Host.Set(Add<WorldMapNodeDetails>(root, "Node details"), ("parent", Cards), ("hoverPrefab", card("Card")), ("objectiveHoverPrefab", card("Objective card")));
		MissionsButton = Button<MapAreaMissionsButton>(root, "Missions");
		root.SetActive(true);

		var nodes = new List<IScreenNode>
		{
			mapNode<MapArea>("Port", 0, 0, "Reef"),
			mapNode<MapArea>("Reef", 1, 0, "Port", "Atoll", "Wreck"),
			mapNode<MapArea>("Atoll", 2, 0, "Reef", "Trench"),
			mapNode<MapArea>("Trench", 2, 1, "Atoll"),
			mapNode<Mission>("Wreck", 1, 1, "Reef"),
		};
		GameState.CurrentMapArea = (MapArea)nodes[0];
		GameState.CurrentObjective = new Objective { Active = true, GoalMapArea = (MapArea)nodes[3] };
		GameState.CurrentObjective.Inventory.Sub = new Sub { PlayerIcon = new Sprite { name = "Sub icon" } };
		return new ScreenMap { Nodes = nodes, StartNode = nodes[0], CurrentNode = nodes[0], GridArea = new Vector2(300, 200) };
	}

	private static GameObject card(string name)
	{
		GameObject card = Make(name, prefabs);
		card.AddComponent<NodeCard>();
		Add<TextMeshProUGUI>(card, "Name");
		return card;
	}

	private static IScreenNode mapNode<T>(string name, float x, float y, params string[] links) where T : ScreenNode, new()
	{
		return new T { NodeName = name, GridLocation = new Vector2(x, y), Position = new Vector2(x * 100, y * 100), NodeConnections = links.ToList() };
	}

	// The screens under a PanelScreenManager: main, team editing and the controls list with its actions;
	// the confirm dialog and the stats panel.
	public static void Screens(params GameAction[] actions)
	{
		GameObject root = Root("Screens");
		MainScreen = Make("Main", root);

		GameObject team = Make("Team", root);
		team.SetActive(false);
		GameObject character = Button<ButtonUI>(prefabs, "Character").gameObject;
		Add<TextMeshProUGUI>(character, "Name");
		TeamGrid = Make("Team grid", team);
		BaseGrid = Make("Base grid", team);
		Host.Set(TeamGrid.AddComponent<CharacterGrid>(), ("gridItemPrefab", character));
		Host.Set(BaseGrid.AddComponent<CharacterGrid>(), ("gridItemPrefab", character));
		Done = Button<ButtonUI>(team, "Done");
		TeamSize = Add<TextMeshProUGUI>(team, "Team size");
		Host.Set(team.AddComponent<TeamUpdateUI>(), ("teamGrid", TeamGrid), ("baseGrid", BaseGrid), ("doneButton", Done), ("teamSizeDisplay", TeamSize));

		GameObject controls = Make("Controls", root);
		controls.SetActive(false);
		Controls = controls.AddComponent<PCMappingDisplay>();
		Host.Set(Controls, ("actionMappingPrefab", row("Mapping row", true)), ("actionStaticPrefab", row("Static row", false)),
			("actionArrowsPrefab", row("Arrows row", false)), ("actions", actions));

		Host.Set(root.AddComponent<PanelScreenManager>(), ("screens", new[] { MainScreen, team, controls }));

		GameObject confirm = Make("Confirm", root);
		Dialog = Make("Dialog", confirm);
		Message = Add<TextMeshProUGUI>(Dialog, "Message");
		Yes = Button<ButtonUI>(Dialog, "Yes");
		No = Button<ButtonUI>(Dialog, "No");
		Host.Set(confirm.AddComponent<ConfirmDialog>(), ("dialog", Dialog), ("message", Message), ("yesButton", Yes), ("noButton", No));

		Stats = Add<StatsDisplayUI>(root, "Stats");
		root.SetActive(true);
	}

	private static GameObject row(string name, bool withGlyph)
	{
		GameObject row = Make(name, prefabs);
		Host.Set(row.AddComponent<ControlRow>(), ("label", Add<TextMeshProUGUI>(row, "Label")), ("key", Add<TextMeshProUGUI>(row, "Key")),
			("glyph", withGlyph ? Add<Image>(row, "Glyph") : null));
		return row;
	}

	// Rewired's configuration: five actions, the player's keyboard and gamepad maps, and the glyph of
	// the gamepad's A button.
	public static Player InputConfiguration()
	{
		ReInput.actions.Clear();
		ReInput.playerList.Clear();
		string[] names = { "Select", "Move Horizontal", "Pan Cam Horizontal", "Open Main Menu", "Inventory" };
		for (int i = 0; i < names.Length; i++)
		{
			ReInput.actions.Add(new InputAction { id = i, name = names[i], descriptiveName = names[i] });
		}
		var keyboard = new ControllerMap { controller = new Controller { name = "Keyboard" } };
		keyboard.elementMaps.AddRange(new[]
		{
			element(0, 44, "Space", AxisRange.Full), element(1, 7, "D", AxisRange.Positive), element(1, 4, "A", AxisRange.Negative),
			element(2, 79, "Right Arrow", AxisRange.Positive), element(2, 80, "Left Arrow", AxisRange.Negative),
			element(3, 41, "Escape", AxisRange.Full), element(4, 12, "I", AxisRange.Full),
		});
		var gamepad = new ControllerMap { controller = new Joystick { name = "Gamepad" } };
		gamepad.elementMaps.Add(element(0, 0, "A Button", AxisRange.Full));
		var player = new Player();
		player.controllers.maps.all.AddRange(new[] { keyboard, gamepad });
		player.controllers.lastActiveController = keyboard.controller;
		ReInput.playerList.Add(player);
		new JoystickGlyphAsset { JoystickName = "Gamepad", ElementId = 0, GlyphLg = new Sprite { name = "A glyph" } };
		return player;
	}

	private static ActionElementMap element(int action, int id, string name, AxisRange range)
	{
		return new ActionElementMap { actionId = action, elementIdentifierId = id, elementIdentifierName = name, axisRange = range };
	}
}
