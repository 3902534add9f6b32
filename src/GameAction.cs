using UnityEngine;

/// <summary>
/// A Rewired action chosen by name in the inspector; an empty name is an unset action.
/// </summary>
[System.Serializable]
public struct GameAction
{
    [SerializeField]
    private string name;

    public GameAction(string name)
    {
        this.name = name;
    }

    public string Name => this.name;
    public bool HasValue => !string.IsNullOrEmpty(this.name);
}
