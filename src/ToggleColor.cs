/*
 * Sets a target graphic to onColor or offColor to follow the Toggle on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleColor : MonoBehaviour
{
    public Color32 onColor;
    public Color32 offColor;

    public MaskableGraphic target;
    // Use this for initialization
    void Start()
    {
        var toggle = GetComponent<Toggle>();
        if (toggle)
        {
            toggle.onValueChanged.AddListener(OnChange);
            // Applies the initial state immediately rather than waiting for the first change.
            OnChange(toggle.isOn);
        }
    }

    void OnChange(bool ret)
    {
        target.color = ret ? onColor : offColor;
    }
}
