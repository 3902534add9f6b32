/*
 * Static helpers that turn a GameAction into Rewired data and display values for the current
 * player and controller held by InputConsolidated. A GameAction is resolved by name to a Rewired
 * InputAction, then to the ActionElementMap bound to it on the current controller. From these come
 * a localized action label, the bound element's name or a joystick glyph sprite. The lookups
 * return null or an empty string rather than throwing when the action has no value or no player or
 * controller is set.
 */
using Rewired;
using UnityEngine;
using GameEvents;
using UnityEngine.EventSystems;

public static class InputUtility
{
    //return or catch all the input stuff

    //Some utility help from Rewired
    public static InputAction GetInputAction(GameAction action)
    {
        // An action without a value has no Rewired counterpart, so callers get null and the later
        // lookups short-circuit.
        if (action.HasValue)
        {
            return ReInput.mapping.GetAction(action.Name);
        }
        return null;
    }
    public static ActionElementMap GetActionElementMap(GameAction action, AxisRange axisRange = AxisRange.Full)
    {
        return GetActionElementMap(GetInputAction(action), action, axisRange);
    }
    public static ActionElementMap GetActionElementMap(InputAction input_action, GameAction action, AxisRange axisRange)
    {
        if (InputConsolidated.CurrentPlayer == null ||
            InputConsolidated.CurrentController == null ||
            input_action == null
        ) {
            return null;
        }
        try
        {
            // Returns the first element map for this action that ShowInField accepts for
            // axisRange; if none does, the method falls through to null.
            foreach (var aem in InputConsolidated.CurrentControllerMap.ElementMapsWithAction(input_action.id))
            {
                if (aem.ShowInField(axisRange)) return aem;

            }
        }
        catch (System.NullReferenceException nre)
        {
            // A null reference inside the map lookup is logged with both action names and becomes
            // a null result instead of propagating.
            Debug.LogErrorFormat("NullReferenceException on action {0} - {1}:: {2}",
                action.Name,
                input_action != null ? input_action.descriptiveName : "None",
                nre.Message);
        }
        return null;
    }

    public static ActionElementMap GetActionElementMap(InputAction input_action)
    {
        if (InputConsolidated.CurrentPlayer == null ||
            InputConsolidated.CurrentController == null||
            input_action == null||
            InputConsolidated.CurrentPlayer.controllers == null||
            InputConsolidated.CurrentPlayer.controllers.maps == null
        ){
            return null;
        }
        // Unlike the overload above, this asks the player's map collection directly and takes no
        // axis range.
        return InputConsolidated.CurrentPlayer.controllers.maps.GetFirstElementMapWithAction(InputConsolidated.CurrentController, input_action.id, true);
    }
    public static string GetInputLabel(GameAction action)
    {
        return GetInputLabel(GetInputAction(action));
    }
    public static string GetInputLabel(InputAction input_action)
    {
        if (input_action != null)
        {
            string value = I2.Loc.LocalizationManager.GetTermTranslation(input_action.descriptiveName);
            // Tries the descriptive name as a term, then its lowercase form; if neither
            // translates, it warns and shows the raw name.
            if (string.IsNullOrEmpty(value))
            {
                value = I2.Loc.LocalizationManager.GetTermTranslation(input_action.descriptiveName.ToLower());
            }
            if (string.IsNullOrEmpty(value))
            {
                Debug.LogWarningFormat("Action Name {0} is not translated", input_action.descriptiveName);
                return input_action.descriptiveName;
            }
            return value;
        }
        return "";
    }
    //Returns the Key on the keyboard that is mapped to the action.
    public static string GetKeyCodeDisplay(GameAction action, AxisRange axisRange = AxisRange.Full)
    {
        return GetKeyCodeDisplay(GetActionElementMap(action, axisRange));
    }
    public static string GetKeyCodeDisplay(ActionElementMap aem)
    {
        if (aem != null)
        {
            return aem.elementIdentifierName;
        }
        return "";
    }
    public static Sprite GetGlyph(GameAction action)
    {
        JoystickGlyphAsset glyphAsset = null;
        if (InputConsolidated.CurrentController != null && action.HasValue)
        {
            ActionElementMap aem = GetActionElementMap(action);
            if (aem != null)
            {
                // The glyph is found by the bound element's id; the controller goes through an "as
                // Joystick" cast, so a non-joystick controller is passed as null.
                glyphAsset = JoystickGlyphAsset.GetGlyph(InputConsolidated.CurrentController as Joystick, aem.elementIdentifierId);
            }
        }
        if (glyphAsset != null)
        {
            return glyphAsset.GlyphLg;
        }
        return null;
    }
    public static bool PointIsOverUI(Vector2 position)
    {
        return EventSystem.current.IsPointerOverGameObject();
    }
    public static bool PointIsOverUI()
    {
        return PointIsOverUI(InputConsolidated.GetClickPosition());
    }

}
