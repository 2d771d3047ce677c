/*
 * Drives a row of swipeable panels indexed by their goal values. A current goal decides which
 * panel sits in the centre, to the left or to the right. Start collects the panels, sends players
 * who have not read the credits to the credits scene, and picks the starting goal from the static
 * OpenGames state for the current scene. Arrow swipes and direct selections then funnel through
 * ChangeGoal. ChangeGoal stores the goal back into OpenGames and calls runSwitch. runSwitch
 * repositions every panel and updates the arrows, the return button and the change-image button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;

public class SwipeScriptNEW : MonoBehaviour {

	private int goal;
	private int minPanelValue;
    public int maxPanelValue;
	private bool isPlayMode;
    public PanelScript[] panelCollection;
    public DotManager dotManager;
    public Button changeImageButton;
    public DisappearingUIElement leftArrow;
    public DisappearingUIElement rightArrow;
    public DropdownScriptNEW gameListMenu;
    public DropdownScriptNEW infoMenu;
	public DisappearingUIElement returnButton;
    public GameObject infoText;
    public AudioClip buttonClickSound;

    private AudioSource audioSource;
    private bool isMainMenuScene;
    private CreatePanelButtons createPanelButtons;

    /// <summary>
    /// Forces landscape before any Start runs whenever the screen reports portrait.
    /// </summary>
    private void Awake() {
        if (Screen.orientation == ScreenOrientation.Portrait)
            Screen.orientation = ScreenOrientation.LandscapeLeft;
    }

    void Start () {
		isPlayMode = true;
		minPanelValue = 0;
        audioSource = GetComponent<AudioSource>();
        if (FindObjectsOfType<DotManager>().Length > 0)
        {
            dotManager = FindObjectsOfType<DotManager>()[0];
        }

        // Each panel is stored at the index equal to its goalValue. Goal values must therefore be
        // distinct and run from 0 to the panel count minus one. Otherwise the store goes out of
        // range, or a slot is overwritten and another stays null.
        panelCollection = new PanelScript[FindObjectsOfType<PanelScript>().Length];
        foreach (PanelScript panel in FindObjectsOfType<PanelScript>())
        {
            int i = panel.goalValue;
            panelCollection[i] = panel;
        }

        foreach (PanelScript panel in panelCollection)
        {
            panel.DoubleCheckPositions();
        }

        // Before credits are read, any scene other than a credits scene redirects there first.
        if (!GameControl.control.readCredits) {
			if (SceneManager.GetActiveScene().name != "CreditsAndInfo" && SceneManager.GetActiveScene().name != "CreditsAndInfo(Android)") {
				var og = FindObjectOfType<OpenGames>();
				og.SwitchScenes ("CreditsAndInfo");
			}
		}

        // Scenes other than these two leave goal at its default of 0. isMainMenuScene decides
        // which static OpenGames field ChangeGoal writes back to.
        switch (SceneManager.GetActiveScene().name)
        {
            case "CreditsAndInfo":
            case "CreditsAndInfo(Android)":
                goal = OpenGames.goal;
                isMainMenuScene = false;
                break;
            case "CompleteGameMenu":
                goal = OpenGames.lastGameMenuGoal;
                isMainMenuScene = true;
                break;
        }
        runSwitch();
        if (changeImageButton != null)
			changeImageButton.gameObject.SetActive(false);

        createPanelButtons = FindObjectOfType<CreatePanelButtons>();

    }

	public void ChangeGoal(int changeGoal) {
        // Receives the previous main-menu goal, so this call must come before that field is
        // overwritten below.
        if (createPanelButtons)
            createPanelButtons.OnGoalChange(OpenGames.mainMenuGoal, changeGoal);
		goal = changeGoal;
        if (!isMainMenuScene)
            OpenGames.goal = changeGoal;
        else
            OpenGames.mainMenuGoal = changeGoal;
		runSwitch ();
        if (infoText)
        {
            // Moves the info text so its vertical position equals half its RectTransform height,
            // keeping x.
            infoText.GetComponent<RectTransform>().transform.position = new Vector3(infoText.GetComponent<RectTransform>().transform.position.x, infoText.GetComponent<RectTransform>().sizeDelta.y/2, 0f);
        }
    }

	public void ToggleInfoPanel(GameObject infoPanel)
	{
		if (infoPanel.activeSelf) {
			infoPanel.SetActive (false);
			isPlayMode = true;
		} else {
            infoPanel.SetActive (true);
			isPlayMode = false;
		}
	}

	public void swapPanels (bool movingRight) {
		if (movingRight == true) {
			// Some indices are skipped by the arrows: moving right from 5 goes to 7 and moving
			// left from 7 goes to 5. The same applies to 12, 17, 22, 27 and 32.
			if (goal == 5 || goal == 11 || goal == 16 || goal == 21
                || goal == 26 || goal == 31) {
				goal += 2;
			} else {
				goal++; }
		} else {
			if (goal == 7 || goal == 13 || goal == 18 || goal == 23
                || goal == 28 || goal == 33) {
				goal -= 2;
			}
			else goal--;
		}
        // The dot manager is given the value before the clamp below. Moving left from 0 passes -1
        // here, but ChangeGoal receives 0.
        if (dotManager != null)
        {
            dotManager.ChangeDot(goal);
        }
        goal = Mathf.Clamp (goal, minPanelValue, maxPanelValue);
        ChangeGoal(goal);
	}

	private void runSwitch () {
        // The panel matching goal is activated, focused and centred with pinch zoom enabled. Lower
        // values move left and higher values move right, each losing focus and zoom.
        foreach (PanelScript panel in panelCollection)
        {
            if (panel.GetComponent<PanelScript>().goalValue == goal)
            {
                if (!panel.gameObject.activeSelf)
                    panel.gameObject.SetActive(true) ;
                panel.isFocus = true;
                panel.EnablePinchZoom();
                panel.moveCenter();
            }
            else if (panel.GetComponent<PanelScript>().goalValue < goal) {
                panel.isFocus = false;
                panel.DisablePinchZoom();
                panel.moveLeft();
            }
            else if (panel.GetComponent<PanelScript>().goalValue > goal) {
                panel.isFocus = false;
                panel.DisablePinchZoom();
                panel.moveRight();
            }
            // The click is requested inside the loop, but it is skipped whenever the source
            // already reports that it is playing.
            if (!audioSource.isPlaying)
                audioSource.PlayOneShot(buttonClickSound, 1.0f);
        }

        if (returnButton != null)
        {
            returnButton.UpdateToggle(goal);
        }
        if (changeImageButton != null)
            ToggleChangeImageButton();
        if (leftArrow != null)
            leftArrow.UpdateToggle(goal);
        if (rightArrow != null)
            rightArrow.UpdateToggle(goal);
    }

    public void SwitchAllIcons()
    {
        // Does nothing unless the info menu is open.
        if (!infoMenu.Opened)
            return;
        foreach (PanelScript panel in panelCollection)
        {
            if (!panel.isTitlePanel)
                panel.SwitchIcon();
        }
        ToggleChangeImageButton();
    }

    public void ToggleChangeImageButton()
    {
        // only display button if info menu is opened
        // and current panel has multiple images (correlates to compare option)
        if (panelCollection[goal].originalImages.Length > 1 && infoMenu.Opened && !infoMenu.IsClosing)
            changeImageButton.gameObject.SetActive(true);
        else
            changeImageButton.gameObject.SetActive(false);
    }

    public void TogglePanelsTapOffButton()
    {
        // The && binds tighter than ||, so the child is shown when either menu is open and not
        // closing. The first child of every non-title panel is shown or hidden together.
        if (infoMenu.Opened && !infoMenu.IsClosing || gameListMenu.Opened && !gameListMenu.IsClosing)
        {
            foreach (PanelScript panel in panelCollection)
            {
                if (!panel.isTitlePanel)
                    panel.gameObject.transform.GetChild(0).gameObject.SetActive(true);
            }
        }
        else
        {
            foreach (PanelScript panel in panelCollection)
            {
                if (!panel.isTitlePanel)
                    panel.gameObject.transform.GetChild(0).gameObject.SetActive(false);
            }
        }
    }
}
