/*
 * Each frame, scales this bar's width to match the linked trigger's progress.
 */
using UnityEngine;

public class ProgressBar : MonoBehaviour
{
    public HoldPressTrigger trigger;
    private RectTransform rectangle;
    private Vector3 barScale;

    private void Start()
    {
        rectangle = gameObject.GetComponent<RectTransform>();
        barScale = new Vector3(0F, 0.54f, 1F);
    }

    private void Update()
    {
        if (trigger.ProgressPercent == 0f) return;
        // A progress of 0.5 gives an x scale of 3.5. Zero progress skips the update, so the bar
        // keeps its last width.
        barScale.x = trigger.ProgressPercent * 7F;
        rectangle.localScale = barScale; 
    }
}
