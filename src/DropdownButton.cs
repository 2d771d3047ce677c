/*
 * Animates a button open from a thin sliver at the parent origin to its editor-placed position and
 * scale, and back closed again. isOpening and isClosing are set from outside. Each phase is
 * tracked by a pair of done flags, which are cleared when the animation finishes so the next run
 * starts fresh. Closing ends by deactivating the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class DropdownButton : MonoBehaviour {

    private Vector3 destSize, destPos;
    private Vector3 startingSize, startingPos;
    private bool doneMovingDown, doneStretching;
    public bool doneSquishing, doneMovingUp;
    public bool isOpening, isClosing;
    private float speedMove, speedScale;

    // Use this for initialization
    void Start()
    {
        doneMovingDown = false;
        doneStretching = false;
        doneMovingUp = false;
        doneSquishing = false;
        speedMove = 1000.0f;
        speedScale = 15.0f;
        // The layout placed in the editor becomes the open target. The button is then collapsed to
        // the starting sliver at the origin.
        destPos = transform.localPosition;
        destSize = transform.localScale;

        startingSize = new Vector3(0.2f, 1.0f, 1.0f);
        startingPos = new Vector3(0, 0, 0);

        transform.localScale = startingSize;
        transform.localPosition = startingPos;
    }

    // Update is called once per frame
    void Update()
    {
        // Both speeds are per second. At a 0.016 s frame, the button moves 16 units and its scale
        // changes by 0.24.
        float step = speedMove * Time.deltaTime;
        float scaleStep = speedScale * Time.deltaTime;
        // While opening or closing the button is non-interactable; DropdownScript sets it again
        // once the list has opened.
        if (isOpening || isClosing)
        {
            gameObject.GetComponent<Button>().interactable = false;
        }
        if (isOpening)
        {
            if (!doneStretching)
            {
                transform.localScale = Vector3.MoveTowards(transform.localScale, destSize, scaleStep);
                // Phase one of opening: stretch while sliding only along x at y 0. The later exact
                // comparisons succeed because MoveTowards lands exactly on its target once it is
                // within one step.
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(destPos.x, 0, 0), step);
            }
            else if (!doneMovingDown)
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, destPos, step);

            if (transform.localScale == destSize)
            {
                if (transform.localPosition.x == destPos.x)
                {
                    doneStretching = true;
                }
            }
            if (transform.localPosition == destPos)
            {
                // If destPos.y is 0, this is already true when phase one ends, so opening finishes
                // without a separate downward move.
                doneMovingDown = true;
            }

            if (doneStretching && doneMovingDown)
            {
                isOpening = false;
                doneMovingDown = false;
                doneStretching = false;
            }
        }
        if (isClosing)
        {
            // Phase one of closing: rise to y 0 while keeping x. Phase two then slides to the
            // origin and shrinks back to the sliver.
            if (!doneMovingUp)
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(transform.localPosition.x, startingPos.y, 0), step);
            else if (!doneSquishing)
            {
                transform.localPosition = Vector3.MoveTowards(transform.localPosition, startingPos, step);
                transform.localScale = Vector3.MoveTowards(transform.localScale, startingSize, scaleStep);
            }

                if (transform.localPosition.y == startingPos.y)
                {
                    doneMovingUp = true;
                }

            if (transform.localScale == startingSize && transform.localPosition == startingPos)
            {
                doneSquishing = true;
            }

            if (doneSquishing && doneMovingUp)
            {
                isClosing = false;
                doneMovingUp = false;
                doneSquishing = false;
                // Deactivating stops Update, so the button stays collapsed until something turns
                // it on again.
                gameObject.SetActive(false);
            }
        }
    }
}
