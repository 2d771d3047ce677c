using UnityEngine;

/// <summary>
/// A menu that slides slideDistance units right to open and back to close. It counts as Opened
/// from the start of opening until it has finished closing.
/// </summary>
public class DropdownScriptNEW : MonoBehaviour
{
    public float slideDistance = 510;
    public float speed = 3000;
    private Vector3 startingPos;
    private Vector3 openPos;
    private bool opening;
    private bool closing;
    private bool opened;

    public bool Opened
    {
        get
        {
            return opened;
        }
    }

    public bool IsClosing
    {
        get
        {
            return closing;
        }
    }

    void Start()
    {
        startingPos = transform.localPosition;
        openPos = new Vector3(startingPos.x + slideDistance, startingPos.y, startingPos.z);
    }

    void Update()
    {
        float step = speed * Time.deltaTime;
        if (opening)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, openPos, step);
            if (transform.localPosition == openPos)
            {
                opening = false;
            }
        }
        if (closing)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, startingPos, step);
            if (transform.localPosition == startingPos)
            {
                closing = false;
                opened = false;
            }
        }
    }

    /// <summary>
    /// Taps during a slide are ignored, as in DropdownScript.
    /// </summary>
    public void ToggleDropdown()
    {
        if (opening || closing)
        {
            return;
        }
        if (opened)
        {
            closing = true;
        }
        else
        {
            opened = true;
            opening = true;
        }
    }
}
