/*
 * Represents one selectable row of a DropDownItem: a text label, an optional check image and a
 * RectTransform whose size drives the owner's layout. Setting isOn fires toggleEvent and redraws
 * the check only when the state changes, while SetToggleWithoutEvent changes it silently so the
 * owning menu can sync all rows. Equals compares label text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class DropDownItemElement : MonoBehaviour {

    [SerializeField]
    Image checkImage;

    [SerializeField]
    Text elementText;

    RectTransform _elementRect;
    public RectTransform elementRect
    {
        get
        {
            if (_elementRect == null)
            {
                _elementRect = gameObject.GetComponent<RectTransform>();
            }
            return _elementRect;
        }
    }

    public UnityEvent toggleEvent = new UnityEvent();
    /// <summary>
    /// The setter also renames the GameObject, keeping hierarchy names equal to labels.
    /// </summary>
    public string text
    {
        get
        {
            return elementText.text;
        }
        set
        {
            elementText.text = value;
            gameObject.name = value;
        }
    }

    public Vector2 size
    {
        get
        {
            return elementRect.rect.size;
        }
    }

    /// <summary>
    /// Starts true, so a first isOn = true assignment fires no event.
    /// </summary>
    bool _isOn = true;
    public bool isOn
    {
        get
        {
            return _isOn;
        }
        set
        {
            if (_isOn != value)
            {
                _isOn = value;
                ToggleEvent();
            }
        }
    }

    public void SetToggleWithoutEvent(bool targetFlag)
    {
        _isOn = targetFlag;
        UpdateState();
    }
    void ToggleEvent()
    {
        if (toggleEvent != null)
        {
            toggleEvent.Invoke();
        }
        UpdateState();
    }
    void UpdateState()
    {
        if (checkImage != null)
        {
            checkImage.enabled = isOn;
        }
    }

    [ContextMenu("Toggle")]
    public void Toggle()
    {
        isOn = !isOn;
    }

    public void Toggle(bool flag)
    {
        isOn = flag;
    }

    /// <summary>
    /// Compares the two labels by text; a null argument throws when its text is read.
    /// </summary>
    public bool Equals(DropDownItemElement value)
    {
        return Equals(value.text);
    }
    public bool Equals(string value)
    {
        return text.Equals(value);
    }
}
