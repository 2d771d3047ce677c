using UnityEngine;
using UnityEngine.UI;

// ReSharper disable once CheckNamespace
public class PanelScript : MonoBehaviour
{
    /// <summary>
    /// Target local position the panel eases toward each frame; x is -2500, 0 or 2500, which are
    /// off-screen left, centre and off-screen right.
    /// </summary>
    private Vector3 dest;
    /// <summary>
    /// Units per second for MoveTowards; set again every frame in Update, so the value from Start
    /// only lasts until the first Update.
    /// </summary>
    private float speed;

    public GameObject middlePanel;

    //the locations of all game panels
    public int goalValue = 0;
    public Sprite originalImage;
    public Sprite gameImage;
    public Sprite greyImage;
    public Sprite[] originalImages;
    public Sprite[] greyOriginals;
    private int originalImageCount;

    //used for the purchase system to determine what child object to display
    public int partOfPack;

    //sets whether the panel is a puzzle or something else like info or options
    public bool isIntroPanel;
    public bool isTitlePanel;

    //shows if the panel is the focus which is used to determine if it can be zoomed into
    public bool isFocus;
    public bool isAvailable;

    //the child image object used for backgrounds in gallery and info mode
    private Image childImageComponent;

    //used to keep the panel in check with the horizontal panel swiping system even while in landscape
    //this allows the panels to slide even when the y axis is the main focus
    private float destinationPositionX;
    private Vector3 initialMiddlePanelLocalPosition;

    //two materials used for grey transparent portraits in gallery mode
    public Material UIDefault;
    public Material UITransparentGreyscaleMat;

    /// <summary>
    /// Title panels skip the lookup, so they never get a child image; every method that uses it
    /// returns early when it is null.
    /// </summary>
    private void Awake()
    {
        if (isTitlePanel) return;
        // Assumes the background image is the fourth child; reordering the panel's children breaks
        // this and pinch zoom.
        childImageComponent = gameObject.transform.GetChild(3).GetComponent<Image>();
    }

    private void Start()
    {
        // Very large so that the first MoveTowards step jumps straight to dest; Update then lowers
        // it to a visible easing speed.
        speed = 50000000;

        dest.x = transform.localPosition.x;
        dest.z = 0;
        if (middlePanel)
        {
            initialMiddlePanelLocalPosition = middlePanel.transform.localPosition;
            dest.y = initialMiddlePanelLocalPosition.y;
        }
        // Places the panel from the shared goal, so panels line up correctly after a scene load.
        ResetPanelLocations();
        // Index into originalImages; 0 means OriginalImageSwap shows element 1 first.
        originalImageCount = 0;
    }

    private void Update()
    {
        // Purchase state is polled every frame, so a pack bought mid-session ungreys its panels
        // with no extra call.
        CheckPurchased();
        transform.localPosition = Vector3.MoveTowards(transform.localPosition, dest, speed * Time.deltaTime);
        // While a finger is held the panels move at 800 units/s, otherwise at 8000, so 2500 units
        // take about 0.3 s once the finger lifts.
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(0).phase == TouchPhase.Stationary)
            {
                speed = 800;
            }
            else
            {
                speed = 8000;
            }
        }
        else
        {
            speed = 8000;
        }
        // A panel that reaches an off-screen slot is deactivated and stops updating until
        // something else re-enables it.
        if (transform.localPosition.x <= -2500 || transform.localPosition.x >= 2500)
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Coming from the right edge, the panel is first teleported to the left edge, so it doesn't
    /// sweep across the visible centre.
    /// </summary>
    public void moveLeft()
    {
        if (dest.x == 2500)
        {
            transform.localPosition = new Vector3(-2500, 0, 0);
        }
        dest.x = -2500;
    }

    public void moveRight()
    {
        if (dest.x == -2500)
        {
            transform.localPosition = new Vector3(2500, 0, 0);
        }
        dest.x = 2500;
    }

    public void moveCenter()
    {
        dest.x = 0;
    }

    /// <summary>
    /// The intro panel returns only after the goal lookup; the lookup has no side effects.
    /// </summary>
    public void ResetPanelLocations()
    {
        int localGoal;
        //if the player is on a credits and info scene
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "CreditsAndInfo" || UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "CreditsAndInfo(Android)")
        {
            localGoal = OpenGames.goal;
        }
        //otherwise the main menu goal is used
        else
        {
            localGoal = OpenGames.mainMenuGoal;
        }

        if (isIntroPanel) return;

        // Panels with a lower goalValue go left and higher ones go right, matching the carousel
        // order in runSwitch.
        if (goalValue == localGoal)
        {
            moveCenter();
        }
        else if (goalValue > localGoal)
        {
            moveRight();
        }
        else if (goalValue < localGoal)
        {
            moveLeft();
        }
    }

    public void DoubleCheckPositions()
    {
        int localGoal;
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "CreditsAndInfo")
        {
            localGoal = OpenGames.goal;
        }
        else
        {
            localGoal = OpenGames.mainMenuGoal;
        }
    }

    /// <summary>
    /// Both the game image and the grey image count as "game side", so the toggle always lands on
    /// originalImage; the gallery index restarts at 0.
    /// </summary>
    public void SwitchIcon()
    {
        if (!childImageComponent)
        {
            return;
        }

        //swaps to the original image if its showing the game image, else it displays the game image
        if (childImageComponent.sprite == gameImage || childImageComponent.sprite == greyImage)
        {
            childImageComponent.sprite = originalImage;
            originalImageCount = 0;
        }
        else
        {
            childImageComponent.sprite = gameImage;
            originalImageCount = 0;
        }
    }

    /// <summary>
    /// Only the focused panel cycles its gallery images, wrapping to 0 after the last one. With 3
    /// images, the count goes 1, 2, 0.
    /// </summary>
    public void OriginalImageSwap()
    {
        if (!isFocus)
        {
            return;
        }

        // An empty array would make the modulo wrap index out of range, so cycling is skipped.
        if (originalImages.Length == 0)
        {
            return;
        }

        originalImageCount++;

        if (originalImageCount >= originalImages.Length)
        {
            originalImageCount = 0;
        }

        if (childImageComponent)
        {
            childImageComponent.sprite = originalImages[originalImageCount];
        }
    }

    public void CheckPurchased()
    {
        //purchase system overhaul
        //these bools reference their respected pack and are changed when the player purchases them
        //if the player doesn't own a pack, the puzzle available to play inside that pack is greyed out
        if (!childImageComponent)
        {
            return;
        }

        // Packs numbered 2 to 6 need a purchase flag; every other value, including 0 and 1, counts
        // as owned.
        switch (partOfPack)
        {
            case 2:
                isAvailable = GameControl.control.pack2Purchased;
                break;
            case 3:
                isAvailable = GameControl.control.pack3Purchased;
                break;
            case 4:
                isAvailable = GameControl.control.pack4Purchased;
                break;
            case 5:
                isAvailable = GameControl.control.pack5Purchased;
                break;
            case 6:
                isAvailable = GameControl.control.pack6Purchased;
                break;
            default:
                isAvailable = true;
                break;
        }

        if (isAvailable)
        {
            // The material is only assigned when it changes, because this runs every frame.
            if (childImageComponent.material != UIDefault)
            {
                childImageComponent.material = UIDefault;
            }
        }
        else
        {
            if (childImageComponent.material != UITransparentGreyscaleMat)
            {
                childImageComponent.material = UITransparentGreyscaleMat;
            }
        }
    }

    //used to allow the puzzle to be pinched and zoomed into
    public void EnablePinchZoom()
    {
        if (isTitlePanel) return;
        // Needs ImagePinchScript on the fourth child; if it is missing, GetComponent returns null
        // and this throws.
        gameObject.transform.GetChild(3).GetComponent<ImagePinchScript>().enabled = true;
    }

    // ReSharper disable once UnusedMember.Global
    public void DisablePinchZoom()
    {
        if (isTitlePanel) return;
        gameObject.transform.GetChild(3).GetComponent<ImagePinchScript>().enabled = false;
    }
}
