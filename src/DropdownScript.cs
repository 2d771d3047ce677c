/*
 * Slides this panel open and shut along local x and toggles dimBack. ToggleDropdown starts the
 * motion and tells each button to open or close, and Update moves the panel at speed units per
 * second until it arrives. While the panel is moving, readyForToggle is false, so further toggles
 * are ignored. ToggleInteractable disables the button whose position in the list equals
 * OpenGames.goal. In landscape it also disables the buttons named AboutButton and MoreGamesButton.
 * SwitchPanel closes the list, asks SwipeGamesScript to change goal, and then refreshes the
 * buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class DropdownScript : MonoBehaviour {

    public GameObject dimBack;
    public GameObject canvas;
    public GameObject dropdownPanel;
    private Vector3 startingPos;
    private Vector3 openPos;
    private float speed;

    private GameObject[] buttons;

    public bool active;
    public bool opening;
    public bool closing;
    public bool readyForToggle;

    private SwipeGamesScript swipeAccess;

    // Use this for initialization
    void Start () {
        startingPos = this.transform.localPosition;
        // The open position is 510 local units to the right of wherever the panel rests.
        openPos = new Vector3(startingPos.x + 510, startingPos.y, startingPos.z);

        speed = 3000;

        closing = false;
        opening = false;
        readyForToggle = true;

        swipeAccess = canvas.GetComponent<SwipeGamesScript>();

        //collects the buttons, skipping the first two transforms
        Transform[] tempButtons = gameObject.GetComponentsInChildren<Transform>(true);
        // Needs at least two transforms. The order of the remaining ones sets each button's
        // position, which ToggleInteractable compares with OpenGames.goal.
        buttons = new GameObject[tempButtons.Length - 2];

        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i] = tempButtons[i + 2].gameObject;
        }

        active = false;

        this.ToggleInteractable();


    }

	// Update is called once per frame
	void Update () {
        if (opening)
        {
            // At speed 3000 and 60 frames per second, each step is 50 units, so the 510-unit slide
            // takes about 11 frames.
            float step = speed * Time.deltaTime;
            this.transform.localPosition = Vector3.MoveTowards(this.transform.localPosition, openPos, step);

            // Exact equality works because MoveTowards lands exactly on the target once within one
            // step. The list has opened once its buttons have too; then they are set tappable.
            if (this.transform.localPosition.x == openPos.x && !System.Array.Exists(buttons, b => b.GetComponent<DropdownButton>().isOpening))
            {
                opening = false;
                readyForToggle = true;
                this.ToggleInteractable();
            }
        }

        if (closing)
        {
            float step = speed * Time.deltaTime;

            this.transform.localPosition = Vector3.MoveTowards(this.transform.localPosition, startingPos, step);

            // Counts as arrived once x is within 0.1 of the start or left of it, then snaps
            // exactly to startingPos.
            if ((this.transform.localPosition.x - startingPos.x <= Mathf.Abs(0.1f)) || this.transform.localPosition.x == startingPos.x)
            {
                this.transform.localPosition = startingPos;
                closing = false;
                readyForToggle = true;
            }
        }
    }

    public void ToggleDimBack()
    {
        if (dimBack.activeSelf)
        {
            dimBack.SetActive(false);
        }
        else
        {
            dimBack.SetActive(true);
        }

    }

    public void ToggleDropdown() {

        if (readyForToggle)
        {
            if (active) //if it should close
            {
                active = false;
                foreach (GameObject button in buttons)
                {
                    button.GetComponent<DropdownButton>().isClosing = true;
                    button.GetComponent<DropdownButton>().isOpening = false;
                }

                closing = true;
                readyForToggle = false;
                this.ToggleDimBack();
            }
            else
            {
                // The rest position is read again on every open, so the open target follows the
                // panel if it has been moved.
                startingPos = this.transform.localPosition;
                openPos = new Vector3(startingPos.x + 510, startingPos.y, startingPos.z);

                active = true;
                foreach (GameObject button in buttons)
                {
                    button.SetActive(true);
                    button.GetComponent<DropdownButton>().isOpening = true;
                    button.GetComponent<DropdownButton>().isClosing = false;

                }

                opening = true;
                readyForToggle = false;
                this.ToggleDimBack();
            }
        }

    }

    /// <summary>
    /// Snaps back with no animation and leaves the buttons' opening and closing flags as they were;
    /// ToggleDimBack flips the overlay's current state.
    /// </summary>
    public void CloseImmediate() {
        this.transform.localPosition = startingPos;
        opening = false;
        closing = false;
        active = false;
        readyForToggle = true;
        ToggleDimBack();
    }

    /// <summary>
    /// Each call flips the list's open state, and only when readyForToggle is true.
    /// </summary>
    public void SwitchPanel ( int panelChange ) {

        ToggleDropdown();
        swipeAccess.ChangeGoal(panelChange);
        ToggleInteractable();
    }

    /// <summary>
    /// i counts buttons in list order; the landscape branch also increments i before continue, so
    /// the count stays aligned with OpenGames.goal.
    /// </summary>
    private void ToggleInteractable()
    {
        int i = 0;
        foreach (GameObject button in buttons)
        {
            if(i == OpenGames.goal)
            {
                button.GetComponent<Button>().interactable = false;
            }
            else
            {
                //if it is landscape mode, and it is either moreGames or About disable the buttons
                if(Screen.orientation == ScreenOrientation.Landscape)
                {
                    if(button.gameObject.name == "AboutButton" || button.gameObject.name == "MoreGamesButton")
                    {
                        button.GetComponent<Button>().interactable = false;
                        i++;
                        continue;
                    }
                }

                button.GetComponent<Button>().interactable = true;
            }
            i++;
        }
    }
}
