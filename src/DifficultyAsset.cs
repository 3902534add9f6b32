/*
 * An asset naming one mission difficulty, set on each difficulty button.
 */
using UnityEngine;

public class DifficultyAsset : ScriptableObject
{
    public Mission.Difficulty Difficulty;
}
