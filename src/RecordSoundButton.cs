/*
 * Turns pointer events into press, exit, cancel and end events for a hold-to-record button.
 * Pointer down stores the start time and raises onPress, and Update marks a long press once the
 * hold passes durationThreshold seconds. Pointer up raises onCacel, and leaving while held raises
 * onExit. A click raises onCacel again, then onEnd only if the long press was reached.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

public class RecordSoundButton : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler, IPointerClickHandler
{
    [Tooltip("How long must pointer be down on this object to trigger a long press")]
    public float durationThreshold = 1f;

    public UnityEvent onPress = new UnityEvent();
    public UnityEvent onExit = new UnityEvent();
    public UnityEvent onEnd = new UnityEvent();
    public UnityEvent onCacel = new UnityEvent();

    private bool isPointerDown = false;
    private bool longPressTriggered = false;
    private float timePressStarted;

    protected override void Start()
    {
        base.Start();
    }

    void Update()
    {
        if (isPointerDown && !longPressTriggered)
        {
            // Example: pressed at 3.0 s with a threshold of 1, the flag is set on the first frame
            // after 4.0 s.
            if (Time.time - timePressStarted > this.durationThreshold)
            {
                longPressTriggered = true;
            }
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        timePressStarted = Time.time;
        isPointerDown = true;
        longPressTriggered = false;
        onPress.Invoke();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        isPointerDown = false;
        onCacel.Invoke();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (isPointerDown)
        {
            onExit.Invoke();
        }
        isPointerDown = false;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        onCacel.Invoke();
        if (longPressTriggered)
        {
            onEnd.Invoke();
        }
    }
}
