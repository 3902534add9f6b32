/*
 * An asset pairing a faction with a mission difficulty; AssetFinder lists those loaded.
 */
using UnityEngine;

public class EnemyGroupingAsset : ScriptableObject
{
    public Character.Faction Faction;
    public Mission.Difficulty Difficulty;
}
