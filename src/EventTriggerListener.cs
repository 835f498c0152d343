/*
 * Turns EventSystem pointer, selection and drag events into plain delegates that receive the
 * listener's GameObject. Get returns the object's existing listener or adds one, so every caller
 * shares one instance and += accumulates subscribers. A click always raises onClick. When
 * onDoubleClick is subscribed, a click also raises it if it falls within doubleClickEffectTime
 * seconds of the previous click.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class EventTriggerListener : EventTrigger
{
    /// <summary>
    /// Maximum gap, in seconds, between two clicks that counts as a double click.
    /// </summary>
    static float doubleClickEffectTime=0.3f;

    public delegate void VoidDelegate(GameObject go);
    public VoidDelegate onClick;
    public VoidDelegate onDown;
    public VoidDelegate onEnter;
    public VoidDelegate onExit;
    public VoidDelegate onUp;
    public VoidDelegate onSelect;
    public VoidDelegate onUpdateSelect;

    public VoidDelegate onBeginDrag;
    public VoidDelegate onDrag;
    public VoidDelegate onEndDrag;
    public VoidDelegate onDoubleClick;

    /// <summary>
    /// Time.time of the last click. It starts at 0, so a click in the first 0.3 seconds of play
    /// counts as a double.
    /// </summary>
    public float doubleClickTime=0;
    public static EventTriggerListener Get(GameObject go)
    {
        EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
        if (listener == null) listener = go.AddComponent<EventTriggerListener>();
        return listener;
    }

	public override void OnBeginDrag (PointerEventData eventData)
	{
		if (onBeginDrag != null)
        {
            onBeginDrag(gameObject);
        }
	}

	/// <summary>
	/// Clicks at 1.0 and 1.2 seconds: the first stores 1.0, and the second is 0.2 ≤ 0.3 later, so
	/// it raises onDoubleClick and stores 1.2. A third click at 1.4 raises it again.
	/// </summary>
	public override void OnPointerClick(PointerEventData eventData)
    {
        if(onDoubleClick!=null)
        {
            if(Time.time-doubleClickTime>doubleClickEffectTime)
            {
                doubleClickTime=Time.time;
            }
            else
            {
                onDoubleClick(gameObject);
            }
            doubleClickTime=Time.time;
        }

        // Raised on every click, including the one that completed a double click.
        if (onClick != null)
            onClick(gameObject);


    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        if (onDown != null)
            onDown(gameObject);
    }

    public override void OnPointerEnter(PointerEventData eventData)
    {
        if (onEnter != null)
            onEnter(gameObject);
    }

    public override void OnPointerExit(PointerEventData eventData)
    {
        if (onExit != null)
            onExit(gameObject);
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        if (onUp != null)
            onUp(gameObject);
    }

    public override void OnSelect(BaseEventData eventData)
    {
        if (onSelect != null)
            onSelect(gameObject);
    }

    public override void OnUpdateSelected(BaseEventData eventData)
    {
        if (onUpdateSelect != null)
            onUpdateSelect(gameObject);
    }

    public override void OnDrag(PointerEventData eventData)
    {
        if (onDrag != null)
            onDrag(gameObject);
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        if (onEndDrag != null)
            onEndDrag(gameObject);
    }
}
