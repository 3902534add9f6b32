using UnityEngine;

/// <summary>
/// A mission's settings; a Difficulty of NONE lets the player choose any.
/// </summary>
public class MissionAsset : ScriptableObject
{
    public Mission.Difficulty Difficulty;
}
