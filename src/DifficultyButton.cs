/*
 * Button for one mission difficulty that is enabled only when the chosen faction has an enemy
 * grouping at that difficulty and the current mission permits it.
 */
using UnityEngine;
using GameEvents;


public class DifficultyButton : MissionLauncherButton
{
    private Mission.Difficulty difficulty = default(Mission.Difficulty);
    protected override void onClick()
    {
        Events.instance.Raise(new SelectDifficultyEvent{Difficulty = this.difficulty});
    }
    public void SetDifficulty(DifficultyAsset asset)
    {
        this.difficulty = asset.Difficulty;
    }

    protected override void setState()
    {
        // Highlighted whenever its difficulty equals the one last broadcast.
        this.Selected = this.difficulty == this.currentDifficulty;

        // Availability is recomputed only once both a faction and a mission are known; until then
        // Interactable keeps its previous value.
        if (this.currentFaction != Character.Faction.NONE &&
            this.currentMissionAsset != null)
        {
            bool enemiesExist = this.getEnemyStatus(this.currentFaction, this.difficulty);
            // A mission difficulty of NONE allows any difficulty; otherwise only the button's own
            // difficulty matches it.
            bool difficultyAvailable = (
                this.currentMissionAsset != null &&
                (this.currentMissionAsset.Difficulty == Mission.Difficulty.NONE ||
                this.currentMissionAsset.Difficulty == this.difficulty)
            );
            this.Interactable = (enemiesExist && difficultyAvailable);
            // If the selected difficulty has just become unavailable, broadcast the default
            // difficulty so listeners drop the invalid choice.
            if (this.Selected && !this.Interactable)
            {
                Events.instance.Raise(new SelectDifficultyEvent {
                    Difficulty = default(Mission.Difficulty)
                });
            }
        }
       
    }
}
