using System.Collections.Generic;
using Rewired;
using UnityEngine;

/// <summary>
/// The input in one place: Rewired's current player, its last active controller and that controller's
/// map, the pointer, and the panels that receive input, the newest on top.
/// </summary>
public static class InputConsolidated
{
    private static readonly List<UIPanel> panels = new List<UIPanel>();

    public static Player CurrentPlayer => ReInput.players.GetPlayer(0);
    public static Controller CurrentController => CurrentPlayer?.controllers.GetLastActiveController();
    public static ControllerMap CurrentControllerMap => CurrentPlayer?.controllers.maps.GetMap(CurrentController);

    public static Vector2 GetClickPosition()
    {
        return Input.mousePosition;
    }

    public static void AddPanel(UIPanel panel)
    {
        panels.Remove(panel);
        panels.Add(panel);
    }

    public static void RemovePanel(UIPanel panel)
    {
        panels.Remove(panel);
    }
}
