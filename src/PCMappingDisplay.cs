/*
 * Fills an item grid with one entry per configured GameAction that has a value, clearing the grid
 * first when Startup is called. Each action picks one of three prefabs by its exact name: the
 * pan-camera actions get the arrows prefab, a fixed set of movement, zoom, select, drag and menu
 * actions get the static prefab, and the rest get the remappable prefab. The new item then
 * receives the action through a SetAction message.
 */
using UnityEngine;
using UnityEngine.UI;
using Rewired;

public class PCMappingDisplay : ItemGrid
{
    [SerializeField]
    private GameObject actionMappingPrefab = null;
    [SerializeField]
    private GameObject actionStaticPrefab = null;
    [SerializeField]
    private GameObject actionArrowsPrefab = null;
    [SerializeField]
    private GameAction[] actions;
    private bool isInitialized = false;
    private void OnEnable()
    {
    }

    void Start()
    {
        isInitialized = true;
    }

    public void Startup()
    {
        clearGrid(false); //For whatever reason, action mapping button doesn't disappear without this

        foreach (var action in actions)
        {
            addAction(action);
        }

    }
    private void addAction(GameAction action)
    {
        // Actions without a value are skipped and add no grid item.
        if (!action.HasValue)
            return;

        if (isArrowsAction(action))
            gridItemPrefab = actionArrowsPrefab;

        else if (isStaticAction(action))
            gridItemPrefab = actionStaticPrefab;
        else
            gridItemPrefab = actionMappingPrefab;

        addToGrid().SendMessage("SetAction", action);

    }
    private bool isArrowsAction(GameAction action)
    {
        return (action.Name == "Pan Cam Horizontal" || action.Name == "Pan Cam Vertical");
    }

    private bool isStaticAction(GameAction action)
    {
        return (
            action.Name == "Move Horizontal" ||
            action.Name == "Move Vertical"||
            action.Name == "Zoom Scroll"||
            action.Name == "Select"||
            action.Name == "Drag Camera"||
            action.Name == "Open Main Menu"
        );
    }
}
