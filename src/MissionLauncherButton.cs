/*
 * Base for mission-launch buttons that track the most recently broadcast faction and difficulty
 * plus an assigned mission asset. Each incoming event or SetMissionAsset call stores its value,
 * then calls setState, which subclasses implement to recompute selection and interactability.
 */
using UnityEngine;
using GameEvents;
using System.Linq;


public abstract class MissionLauncherButton : ButtonUI
{
    protected Character.Faction currentFaction = default(Character.Faction);
    protected Mission.Difficulty currentDifficulty = default(Mission.Difficulty);
    protected MissionAsset currentMissionAsset = null;
    protected abstract void setState();
    protected override void OnEnable()
    {
        // Listeners live only while enabled, so a disabled button ignores selections made
        // meanwhile.
        Events.instance.AddListener<SelectDifficultyEvent>(onSelectDifficulty);
        Events.instance.AddListener<SelectFactionEvent>(onSelectFaction);
        base.OnEnable();
    }
    protected override void OnDisable()
    {
        Events.instance.RemoveListener<SelectDifficultyEvent>(onSelectDifficulty);
        Events.instance.RemoveListener<SelectFactionEvent>(onSelectFaction);
        base.OnDisable();
    }
    protected virtual void onSelectDifficulty(SelectDifficultyEvent e)
    {
        this.currentDifficulty = e.Difficulty;
        this.setState();
    }
    protected virtual void onSelectFaction(SelectFactionEvent e)
    {
        this.currentFaction = e.Faction;
        this.setState();
    }

    public void SetMissionAsset(MissionAsset asset)
    {
        this.currentMissionAsset = asset;
        this.setState();
    }

    protected bool getEnemyStatus(Character.Faction f, Mission.Difficulty d)
    {
        // True when any known enemy grouping matches both the faction and the difficulty.
        return AssetFinder.AllEnemyGroupings.Any(g => g.Faction == f && g.Difficulty == d);
    }
}
