/*
 * Toggle button for one character class: a click raises a SelectClassEvent asking for the opposite
 * of its current state, and the button changes Selected only when a SelectClassEvent naming its
 * class reaches its listener.
 */
using UnityEngine;
using GameEvents;

public class ClassSelectButton : ButtonUI
{
    private Character.ClassType klass = default(Character.ClassType);

    protected override void OnEnable()
    {
        Events.instance.AddListener<SelectClassEvent>(onSelectClass);
        base.OnEnable();
    }
    protected override void OnDisable()
    {
        Events.instance.RemoveListener<SelectClassEvent>(onSelectClass);
        base.OnDisable();
    }

    private void onSelectClass(SelectClassEvent e)
    {
        if (e.Class == this.klass)
        {
            this.Selected = e.Selected;
        }
    }
    protected override void onClick()
    {
        // Selected is not flipped here; onSelectClass applies the requested value when this event
        // reaches the button.
        Events.instance.Raise(new SelectClassEvent { Class = this.klass, Selected = !this.Selected });
    }
    

    public void SetClass(CharacterClass asset)
    {
        this.klass = asset.Class;
    }
    public void SetCharacter(Character character)
    {
        this.klass = character.Class;
    }

    
}
