using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Sits beside a Button: a click runs onClick() for subclasses, then the OnClick action its owner sets.
/// </summary>
public class ButtonUI : MonoBehaviour
{
    public UnityAction OnClick;

    public bool Selected { get; set; }

    public bool Interactable
    {
        get { return this.button.interactable; }
        set { this.button.interactable = value; }
    }

    public bool Visible
    {
        get { return this.gameObject.activeSelf; }
        set { this.gameObject.SetActive(value); }
    }

    private Button button => this.GetComponent<Button>();

    protected virtual void OnEnable()
    {
        this.button.onClick.AddListener(this.click);
    }

    protected virtual void OnDisable()
    {
        this.button.onClick.RemoveListener(this.click);
    }

    protected virtual void onClick()
    {
    }

    private void click()
    {
        this.onClick();
        this.OnClick?.Invoke();
    }
}
