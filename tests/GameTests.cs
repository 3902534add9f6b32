using System;
using System.Linq;
using GameEvents;
using Rewired;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds its part of the example's scene and unloads it after.
public class GameTests : IDisposable
{
	private readonly GameState state = Scene.Game();

	/// <summary>
	/// Host.Clear does not reset Time.time, so a test's frames start from whatever time earlier
	/// tests reached.
	/// </summary>
	public void Dispose() => Host.Clear();

	private static GameObject child(GameObject parent, int index) => parent.transform.GetChild(index).gameObject;

	private static ScreenMap drawnMap()
	{
		ScreenMap map = Scene.WorldMapScene();
		Scene.Map.SetMap(map);
		// At 1/60 s a frame this is about 30 frames, which run Start and the coroutines and tweens
		// due in that time before the map is returned.
		Host.Advance(0.5f);
		return map;
	}

	[Fact]
	public void ClassClickTogglesEveryButtonOfThatClassOnly()
	{
		var buttons = Scene.ClassButtons();
		// Buttons 0 and 1 share a class: clicking the first selects both, clicking the second
		// deselects both, and button 2 is never touched.
		Host.Click(buttons[0].gameObject);
		Assert.Equal(new[] { true, true, false }, buttons.Select(b => b.Selected));
		Host.Click(buttons[1].gameObject);
		Assert.DoesNotContain(buttons, b => b.Selected);
	}

	[Fact]
	public void DifficultyIsClickableWhereEnemiesExistAndTheMissionAllows()
	{
		var buttons = Scene.DifficultyButtons();
		Host.Click(buttons[0].gameObject);
		Events.instance.Raise(new SelectFactionEvent { Faction = Character.Faction.RAIDERS });
		Scene.SetMission(buttons, Mission.Difficulty.NONE);
		Assert.Equal(new[] { true, true, false }, buttons.Select(b => b.Interactable));
		// Button 2 is not interactable, so Host.Click ignores it and button 0 stays selected.
		Host.Click(buttons[2].gameObject);
		Assert.True(buttons[0].Selected);
		Scene.SetMission(buttons, Mission.Difficulty.MEDIUM);
		Assert.Equal(new[] { false, true, false }, buttons.Select(b => b.Interactable));
		Assert.DoesNotContain(buttons, b => b.Selected);
	}

	[Fact]
	public void InputLookUps()
	{
		Player player = Scene.InputConfiguration();
		GameAction select = new GameAction("Select"), move = new GameAction("Move Horizontal");
		Assert.Equal(new[] { "Confirm", "Move left and right", "Open Main Menu", "" },
			new[] { select, move, new GameAction("Open Main Menu"), new GameAction() }.Select(InputUtility.GetInputLabel));
		Assert.Equal("D", InputUtility.GetKeyCodeDisplay(move, AxisRange.Positive));
		Assert.Equal("A", InputUtility.GetKeyCodeDisplay(move, AxisRange.Negative));
		Assert.Null(InputUtility.GetGlyph(select));
		// With no last active controller there is no glyph; once the second map's controller is
		// the last active one, the select action's glyph is found.
		player.controllers.lastActiveController = player.controllers.maps.all[1].controller;
		Assert.Equal("A glyph", InputUtility.GetGlyph(select).name);
		GameObject panel = Scene.Make("Panel", null);
		Host.PointerEnter(panel);
		Assert.True(InputUtility.PointIsOverUI());
		Host.PointerExit(panel);
		Assert.False(InputUtility.PointIsOverUI());
	}

	[Fact]
	public void ControlsListShowsARowPerSetAction()
	{
		Scene.InputConfiguration();
		// The empty action gets no row, so four actions give three rows, named after their prefabs
		// with Instantiate's (Clone) suffix.
		Scene.Screens(new GameAction("Pan Cam Horizontal"), new GameAction("Select"), new GameAction(), new GameAction("Inventory"));
		Events.instance.Raise(new ShowScreenEvent<PanelScreenManager.Screen> { Screen = PanelScreenManager.Screen.CONTROLS });
		var rows = Scene.Children(Scene.Controls).ToArray();
		Assert.Equal(new[] { "Arrows row(Clone)", "Static row(Clone)", "Mapping row(Clone)" }, rows.Select(r => r.gameObject.name));
		Assert.Equal(new[] { "Open the inventory", "I" }, Scene.Children(rows[2]).Take(2).Select(Scene.TextOf));
	}

	[Fact]
	public void MapMovesTheTokenOnAClickOnALinkedNodeOnly()
	{
		ScreenMap map = drawnMap();
		Assert.Equal(6, Scene.NodeParent.childCount);
		Assert.Same(map.Nodes[1].Object, map.Nodes[0].Object.GetComponent<Button>().navigation.selectOnRight.gameObject);
		Assert.Equal(1, Scene.ActiveLines.childCount);
		Host.PointerEnter(map.Nodes[2].Object);
		Assert.Equal(2, Scene.HoverLines.childCount);
		Host.PointerExit(map.Nodes[2].Object);
		Assert.Equal(0, Scene.HoverLines.childCount);
		// Node 3 is not linked to node 0, so after a second the token is still on node 0.
		Host.Click(map.Nodes[3].Object);
		Host.Advance(1);
		Assert.Same(map.Nodes[0], map.CurrentNode);
		Host.Click(map.Nodes[1].Object);
		Host.Advance(1);
		Host.Click(map.Nodes[2].Object);
		Host.Advance(0.3f);
		Host.Click(map.Nodes[4].Object);
		Host.Advance(1);
		Assert.Same(map.Nodes[2], map.CurrentNode);
		Assert.Equal(2, Scene.ActiveLines.childCount);
		Events.instance.Raise(new ShowCharacterEvent());
		Assert.Null(EventSystem.current.currentSelectedGameObject);
		Events.instance.Raise(new ClearMapEvent());
		Assert.Equal(0, Scene.NodeParent.childCount + Scene.ActiveLines.childCount);
	}

	[Fact]
	public void ObjectiveCardOnTheGoalAndOnMissionsPlainCardElsewhere()
	{
		ScreenMap map = drawnMap();
		// Nodes 3 and 4 show the objective card and node 2 the plain card; each card shows the
		// node's name and is gone on exit.
		foreach (var (node, card) in new[] { (3, "Objective card(Clone)"), (4, "Objective card(Clone)"), (2, "Card(Clone)") })
		{
			Host.PointerEnter(map.Nodes[node].Object);
			Assert.Equal(card, child(Scene.Cards.gameObject, 0).name);
			Assert.Equal(map.Nodes[node].NodeName, Scene.TextOf(Scene.Cards));
			Host.PointerExit(map.Nodes[node].Object);
			Assert.Equal(0, Scene.Cards.childCount);
		}
	}

	[Fact]
	public void MissionsButtonOnTheCurrentAreaOnly()
	{
		ScreenMap map = Scene.WorldMapScene();
		// Node 1's area is not the current one, so the button is hidden and not clickable; node
		// 0's area shows it.
		Scene.MissionsButton.SetMapArea((MapArea)map.Nodes[1]);
		Assert.False(Scene.MissionsButton.Visible || Scene.MissionsButton.Interactable);
		Scene.MissionsButton.SetMapArea((MapArea)map.Nodes[0]);
		Assert.True(Scene.MissionsButton.Visible && Scene.MissionsButton.Interactable);
	}

	[Fact]
	public void TeamEditsFollowTheRulesAndAreStoredOnYesOnly()
	{
		Scene.Screens();
		Character a = new Character(), b = new Character(), c = new Character();
		state.SaveData = new SaveData { Team = { a, b }, SendToBase = { c }, MaxObjectiveTeamSize = 2 };
		Events.instance.Raise(new ShowScreenEvent<PanelScreenManager.Screen> { Screen = PanelScreenManager.Screen.TEAM });
		// With two members and a team size of 2, clicking the base character adds no one.
		Host.Click(child(Scene.BaseGrid, 0));
		Assert.Equal(2, Scene.TeamGrid.transform.childCount);
		Host.Click(child(Scene.TeamGrid, 0));
		Host.Click(child(Scene.TeamGrid, 0));
		Assert.Equal(1, Scene.TeamGrid.transform.childCount);
		Host.Click(child(Scene.BaseGrid, 0));
		Host.Click(Scene.Done.gameObject);
		// No leaves the saved team as it was but keeps the edits, as the later Yes shows by
		// storing b and c and sending a to base.
		Host.Click(Scene.No.gameObject);
		Assert.Equal(new[] { a, b }, state.SaveData.Team);
		Host.Click(Scene.Done.gameObject);
		Host.Click(Scene.Yes.gameObject);
		Assert.Equal(new[] { b, c }, state.SaveData.Team);
		Assert.Equal(new[] { a }, state.SaveData.SendToBase);
		Assert.True(Scene.MainScreen.activeSelf);
	}

	[Fact]
	public void WebSettingsKeysAreTheirOwnNames()
	{
		// GetValue(null) reads static fields, so every public field must be static and hold its
		// own name.
		Assert.All(typeof(WebSettings).GetFields(), f => Assert.Equal(f.Name, f.GetValue(null)));
	}
}
