using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A row of the controls list: the action's label and key, and its glyph where the row has an image.
/// </summary>
public class ControlRow : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI label;
    [SerializeField]
    private TextMeshProUGUI key;
    [SerializeField]
    private Image glyph;

    public void SetAction(GameAction action)
    {
        this.label.text = InputUtility.GetInputLabel(action);
        this.key.text = InputUtility.GetKeyCodeDisplay(action);
        if (this.glyph)
        {
            this.glyph.sprite = InputUtility.GetGlyph(action);
        }
    }
}
