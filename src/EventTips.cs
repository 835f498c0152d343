/*
 * Reports pointer down and up on its object as onPress(true) and onPress(false), through the
 * shared EventTriggerListener it subscribes to at Start.
 */
using UnityEngine;
using UnityEngine.Events;

public class EventTips : MonoBehaviour
{
    public UnityAction<bool> onPress;

    void Start()
    {
        EventTriggerListener.Get(gameObject).onDown+=onDown;
        EventTriggerListener.Get(gameObject).onUp+=onUp;
    }
    void onUp(GameObject go)
    {
        if(onPress!=null)
        {
            onPress.Invoke(false);
        }
    }
    void onDown(GameObject go)
    {
        if(onPress!=null)
        {
            onPress.Invoke(true);
        }
    }
    void OnDestroy()
    {
        onPress=null;
    }
}
