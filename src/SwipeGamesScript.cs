using UnityEngine;
using UnityEngine.UI;

public class SwipeGamesScript : MonoBehaviour
{
    private int goal;
    public int actualMax = 7;

    private float speed;
    private int min, max;
    private Vector3 panelPos;

    public GameObject dots1;
    public GameObject dots2;
    public GameObject dots3;
    public GameObject dots4;
    public GameObject dots5;
    public GameObject dots6;
    public GameObject dots7;
    public GameObject dots8;
    private GameObject[] dotsCollection;

    public GameObject dots1Landscape;
    public GameObject dots2Landscape;
    public GameObject dots3Landscape;
    public GameObject dots4Landscape;
    public GameObject dots5Landscape;
    public GameObject dots6Landscape;
    private GameObject[] dotsCollectionLandscape;

    public GameObject dotsObj;
    public GameObject dotsObjLandscape;

    public GameObject[] panelCollection;
    public GameObject currentPanel;
    public GameObject picturesObj;
    public GameObject[] playButtons;
    public GameObject[] infoButtons;
    public GameObject loadingScreen;
    public GameObject dropdownObj;
    private bool playMode;

    private DeviceOrientation lastOrientation;

    public bool allowLandscape = true;
    public GameObject[] disableGameObjs;
    private int count;

    /// <summary>
    /// The app starts locked to portrait, and lastOrientation matches so the first rotation check
    /// compares against portrait.
    /// </summary>
    private void Awake()
    {
        lastOrientation = DeviceOrientation.Portrait;
        Screen.orientation = ScreenOrientation.Portrait;
    }

    private void Start()
    {
        playMode = true;
        goal = OpenGames.goal;
        min = 0;
        max = actualMax;
        panelPos = currentPanel.transform.position;


        //used to align with the portrait mode dot UI
        var disableObjs = FindObjectsOfType<LandscapeDisableScript>();
        disableGameObjs = new GameObject[disableObjs.Length];
        var index = 0;
        foreach (var disable in disableObjs)
        {
            disableGameObjs[index] = disable.gameObject;
            index++;
        }


        //all to control the dot ui indicators based on the purchase status of each puzzle pack
        dotsCollection = new[]{dots1, dots2, dots3, dots4, dots5, dots6, dots7, dots8};
        dotsCollectionLandscape = new[]{dots1Landscape, dots2Landscape, dots3Landscape, dots4Landscape, dots5Landscape, dots6Landscape};
        
        //collects every game panel
        var panelObjs = FindObjectsOfType<PanelScript>();
        // The array is sized by panel count and indexed by goalValue, so goalValues must be unique
        // and run from 0 to count-1. A gap leaves a null entry, and any value of count or more
        // throws.
        panelCollection = new GameObject[panelObjs.Length];
        
        //collects game panels and organizes them according to their number they represent
        //makes it easy to manipulate their values through scrolling 
        foreach (var panel in panelObjs)
        {
            panelCollection[panel.goalValue] = panel.gameObject;
        }

        //collects all play and info buttons
        playButtons = new GameObject[panelCollection.Length-1];
        infoButtons = new GameObject[panelCollection.Length-1];
        for (var i = 0; i < panelCollection.Length-1; i++)
        {
            playButtons = GameObject.FindGameObjectsWithTag("playButton");
            infoButtons = GameObject.FindGameObjectsWithTag("infoButton");
        }

        //displays the correct dots for the purchase status
        runSwitch();
        
        //used for the transition between gallery mode and info mode
        switch (OpenGames.playGalleryInfo)
        {
            case 0:
                PlayMode();
                break;
            case 1:
                InfoMode();
                break;
            default:
                PlayMode();
                break;
        }
    }

    private void Update()
    {
        //used to properly align the portrait mode when changing from landscape to portrait by turning the device back 
        if (lastOrientation == DeviceOrientation.Portrait)
        {
            foreach (var disable in disableGameObjs)
            {
                disable.SetActive(true);
            }
        }
        //used to make sure that the app doesn't rotate on orientation change during load of puzzle scene
        if (loadingScreen.activeSelf && Screen.orientation != ScreenOrientation.Portrait)
        {
            max = actualMax;
            Screen.orientation = ScreenOrientation.Portrait;
        }

        // A warm-up of about 30 frames before rotation is honoured, so a device reporting
        // landscape at load doesn't flip the layout at once.
        if (count <= 30)
        {
            count++;
        }
        
        //allow landscape option to be turned off
        //below is the code for landscape orientation
        if (allowLandscape)
        {
            // Only portrait and landscape-left are handled; other orientations, such as face up or
            // landscape right, keep the current layout.
            if (Input.deviceOrientation != lastOrientation)
            {
                if (!loadingScreen.activeSelf && count >= 30)
                {
                    //portrait rotation
                    if (Input.deviceOrientation == DeviceOrientation.Portrait)
                    {
                        if (dropdownObj.GetComponent<DropdownScript>().active)
                        {
                            dropdownObj.GetComponent<DropdownScript>().CloseImmediate();
                        }

                        if (!dotsObj.activeSelf)
                        {
                            dotsObj.SetActive(true);
                            dotsObjLandscape.SetActive(false);
                        }

                        max = actualMax;
                        Screen.orientation = ScreenOrientation.Portrait;
                        foreach (var panel in panelCollection)
                        {
                            panel.GetComponent<PanelScript>().ResetPanelLocations();
                        }
                    }
                    //landscape rotation variables for when game is started in landscape
                    else if (Input.deviceOrientation == DeviceOrientation.LandscapeLeft)
                    {
                        if (dropdownObj.GetComponent<DropdownScript>().active)
                        {
                            dropdownObj.GetComponent<DropdownScript>().CloseImmediate();
                        }

                        if (!dotsObjLandscape.activeSelf)
                        {
                            dotsObjLandscape.SetActive(true);
                            dotsObj.SetActive(false);
                        }

                        if (!playMode)
                        {
                            PlayMode();
                        }

                        // Landscape shows fewer pages, so goal is capped at 5 to keep it inside
                        // the six landscape dots.
                        if (goal > 5)
                        {
                            ChangeGoal(5);
                            runSwitch();
                        }

                        max = 5;
                        Screen.orientation = ScreenOrientation.LandscapeLeft;
                        foreach (var panel in panelCollection)
                        {
                            panel.GetComponent<PanelScript>().ResetPanelLocations();
                        }
                    }
                }
            }
        }
        
        //used to ensure that the user reads the credits at least once
        if (!(GameControl.control.readCredits))
        {
            var findGallery = FindObjectOfType<OpenGames>();
            findGallery.SwitchScenes("CreditsAndInfo");
        }
        else
        {
            var blankScreen = GameObject.Find("BlankScreen");
            if (blankScreen && blankScreen.activeSelf)
            {
                blankScreen.SetActive(false);
            }
        }
        
        //used for the scroll system
        //only allows the player to swipe by panel if the swipe is horizontal
        //prevents conflict with the vertical scroll system within certain panels such as record panel
        var allow = true;
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                var deltaPos = Input.GetTouch(0).deltaPosition;
                Debug.Log(deltaPos.x);
                Debug.Log(deltaPos.y);
                // On release, a swipe that is more vertical than horizontal is ignored, so
                // vertical scrolling inside a panel doesn't change pages.
                if(Mathf.Abs(deltaPos.x) < Mathf.Abs(deltaPos.y))
                {
                    allow = false;
                }
            }
        }
        
        //all code below is responsible for swiping the panels for gallery and info mode on mobile and keyboard testing
        //the panels are uses in a carousel styling system while they scroll the tag on top alters to display the page
        if (!(loadingScreen.activeSelf) && allow)
        {
            if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetKeyDown(KeyCode.LeftArrow) 
                 || Input.GetKeyDown(KeyCode.RightArrow)))
            {
                if (!(picturesObj.activeSelf))
                {
                    var deltaPos = new Vector2();
                    // For keyboard input deltaPos stays zero, so only the arrow keys decide the
                    // direction; GetTouch isn't called when there is no touch.
                    if (!(Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.RightArrow)))
                    {
                        deltaPos = Input.GetTouch(0).deltaPosition;
                    }
                    // A right swipe only goes back a page in play mode. In info mode, the block
                    // below switches to play mode instead of moving.
                    if (deltaPos.x > 3f || Input.GetKeyDown(KeyCode.LeftArrow))
                    {
                        if (playMode)
                        {
                            goal--;
                        }
                    }
                    // Going forward always switches the panel to play mode as well.
                    if (deltaPos.x < -3f || Input.GetKeyDown(KeyCode.RightArrow))
                    {
                        goal++;
                        PlayMode();
                    }
                    if (deltaPos.x > 3f || Input.GetKeyDown(KeyCode.LeftArrow))
                    {
                        if (!playMode)
                        {
                            PlayMode();
                        }
                    }
                    
                    // Clamped to min and max. max is 5 in landscape and actualMax in portrait, so
                    // actualMax must be a valid panel and dot index.
                    goal = Mathf.Clamp(goal, min, max);
                    // ChangeGoal stores the page in the static OpenGames.goal, which PanelScript
                    // reads to place itself.
                    ChangeGoal(goal);
                }
            }
        }
        //reactivates the dropdown interactability
        if(!dropdownObj.GetComponent<Button>().interactable)
        {
            dropdownObj.GetComponent<Button>().interactable = true;
        }
        
        // Kept until the change could be handled, so one made during the warm-up or the loading
        // screen is handled after it.
        if (!loadingScreen.activeSelf && count >= 30)
        {
            lastOrientation = Input.deviceOrientation;
        }
    }
    
    //simple change goal function
    public void ChangeGoal(int changeGoal)
    {
        goal = changeGoal;
        OpenGames.goal = changeGoal;
        runSwitch();
    }

    //function that carries out all visual changes to UI during scrolling
    private void runSwitch()
    {
        var count = 0;
        foreach (var panel in panelCollection)
        {
            if (count == goal)
            {
                currentPanel = panelCollection[count];
                currentPanel.SetActive(true);
                currentPanel.GetComponent<PanelScript>().moveCenter();
            }
            else if (count < goal)
            {
                panelCollection[count].GetComponent<PanelScript>().moveLeft();
            }
            else if (count > goal)
            {
                panelCollection[count].GetComponent<PanelScript>().moveRight();
            }
            count++;
        }
        count = 0;
        foreach (var dot in dotsCollection)
        {
            if (count == goal)
            {
                dotsCollection[count].SetActive(true);
            }
            else
            {
                dotsCollection[count].SetActive(false);
            }
            count++;
        }
        count = 0;
        foreach(var dot in dotsCollectionLandscape)
        {
            if (count == goal)
            {
                dotsCollectionLandscape[count].SetActive(true);
            }
            else
            {
                dotsCollectionLandscape[count].SetActive(false);
            }
            count++;
        }
    }  

    public void PlayMode()
    {
        playMode = true;
        foreach (var button in infoButtons)
        {
            button.GetComponent<Button>().interactable = true;
        }
        
        foreach (var button in playButtons)
        {
            button.GetComponent<Button>().interactable = false;
        }
        
        foreach (var panel in panelCollection)
        {
            if (panel.transform.Find("PlayMode"))
            {
                var childObj = panel.transform.Find("PlayMode").gameObject;
                childObj.SetActive(true);
            }

            // This checks for PlayMode but then reads InfoMode, so a panel with PlayMode and no
            // InfoMode child throws here.
            if (panel.transform.Find("PlayMode"))
            {
                var childObj = panel.transform.Find("InfoMode").gameObject;
                childObj.SetActive(false);
            }
            if(panel.transform.Find("GalleryMode"))
            {
                var childObj = panel.transform.Find("GalleryMode").gameObject;
                childObj.SetActive(false);
            }
        }

        OpenGames.playGalleryInfo = 0;
    }
    
    public void InfoMode()
    {
        playMode = false;
        foreach (var button in infoButtons)
        {
            button.GetComponent<Button>().interactable = false;
        }
        
        foreach (var button in playButtons)
        {
            button.GetComponent<Button>().interactable = true;
        }
        
        foreach (var panel in panelCollection)
        {
            if (panel.transform.Find("PlayMode"))
            {
                var childObj = panel.transform.Find("PlayMode").gameObject;
                childObj.SetActive(false);
            }

            if (panel.transform.Find("PlayMode"))
            {
                var childObj = panel.transform.Find("InfoMode").gameObject;
                childObj.SetActive(true);
            }
            if(panel.transform.Find("GalleryMode"))
            {
                var childObj = panel.transform.Find("GalleryMode").gameObject;
                childObj.SetActive(false);
            }
        }
        
        OpenGames.playGalleryInfo = 1;
    }
    
}
