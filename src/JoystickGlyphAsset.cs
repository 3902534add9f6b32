using System.Linq;
using Rewired;
using UnityEngine;

/// <summary>
/// The glyph of one element of one kind of joystick.
/// </summary>
public class JoystickGlyphAsset : ScriptableObject
{
    public string JoystickName;
    public int ElementId;
    public Sprite GlyphLg;

    // The asset for that joystick's element; none without a joystick.
    public static JoystickGlyphAsset GetGlyph(Joystick joystick, int elementId)
    {
        if (joystick == null)
        {
            return null;
        }
        return Resources.FindObjectsOfTypeAll<JoystickGlyphAsset>().FirstOrDefault(g => g.JoystickName == joystick.name && g.ElementId == elementId);
    }
}
