using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// A control that acts when held down: ProgressPercent rises from 0 to 1 over holdTime seconds
/// while it is held, goes back to 0 when let go, and at 1 it fires onHoldComplete and starts over.
/// </summary>
public class HoldPressTrigger : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public float holdTime = 1.5f;
    public UnityEvent onHoldComplete = new UnityEvent();
    private bool isHeld;
    private float progressPercent;

    public float ProgressPercent
    {
        get
        {
            return progressPercent;
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        isHeld = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        isHeld = false;
        progressPercent = 0;
    }

    void Update()
    {
        if (!isHeld)
        {
            return;
        }
        progressPercent = Mathf.Clamp01(progressPercent + Time.deltaTime / holdTime);
        if (progressPercent >= 1)
        {
            isHeld = false;
            progressPercent = 0;
            onHoldComplete.Invoke();
        }
    }
}
