/*
 * Ties the Toggle on this object to two object lists: when it is on, the first list is activated
 * and the second hidden, and the reverse happens when it is off.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ToggleActive : MonoBehaviour
{
    public List<GameObject> mEnadbleList = new List<GameObject>();
    public List<GameObject> mDisableList = new List<GameObject>();
    void Start()
    {
        Toggle toggle = GetComponent<Toggle>();
        if (toggle)
        {
            toggle.onValueChanged.AddListener(OnChange);
            // Applies the current state at once so the lists match before any change event fires;
            // null or destroyed entries are skipped.
            OnChange(toggle.isOn);
        }
    }

    void OnChange(bool ret)
    {
        for (int i = 0; i < mEnadbleList.Count; i++)
        {
            GameObject go = mEnadbleList[i];
            if (go)
            {
                go.SetActive(ret);
            }
        }

        for (int i = 0; i < mDisableList.Count; i++)
        {
            GameObject go = mDisableList[i];
            if (go)
            {
                go.SetActive(!ret);
            }
        }
    }
}
