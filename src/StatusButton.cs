/*
 * Every frame, swaps this image between the good and bad sprites depending on whether the scene's
 * StartPoint reports Startpoint as true.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatusButton : MonoBehaviour
{
    private Image statusButton;
    private StartPoint start;
    public Sprite good;
    public Sprite bad;

    private void Start()
    {
        // Found once at Start. Update assumes one exists.
        start = FindObjectOfType<StartPoint>();
        statusButton = GetComponent<Image>();
    }
     
    private void Update()
    {
        if (start.Startpoint)
        {
            statusButton.sprite = good;
        }
        else
        {
            statusButton.sprite = bad;
        }
    }
    
}
