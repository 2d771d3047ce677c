/*
 * Runs a two-stage image menu on one background. Left and right buttons step through the
 * horizontal images. Reaching the last image switches to vertical mode, hides the right button and
 * shows a play button labelled Continue. In vertical mode the right button cycles through the
 * vertical images. The play button first shows the current vertical image and relabels itself
 * Play. A second press then loads the scene named after that image's sprite.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    // Horizontal scroll menu with click to scroll
    public Image backgroundImage;
    public Button leftScrollButton;
    public Button rightScrollButton;
    public Button playButton;

    public Sprite[] horizontalScrollImages;
    public Sprite[] verticalScrollImages;

    private bool verticalScroll;
    private bool playReady;

    private int currentHorizontalScrollImage;
    private int currentVerticalScrollImage;
    public int CurrentHorizontalScrollImage
    {
        get
        {
            return currentHorizontalScrollImage;
        }
        set
        {
            
            
            // In horizontal mode an out-of-range value is ignored and the current image is shown
            // again, so pressing left on image 0 does nothing.
            if (!verticalScroll)
            {
                if (value >= 0 && value <= horizontalScrollImages.Length - 1)
                {
                    currentHorizontalScrollImage = value;
                    // if the current position is the last image then hide the right button
                    if (currentHorizontalScrollImage == horizontalScrollImages.Length - 1)
                    {
                        VerticalScroll = true;
                        rightScrollButton.gameObject.SetActive(false);
                        rightScrollButton.GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
                        playButton.GetComponentInChildren<Text>().text = "Continue";
                    }
                    else
                    {
                        rightScrollButton.GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 90);
                    }
                }
            }
            else
            {

                // In vertical mode the given value is ignored and the index steps back by one.
                // That is how the left button leaves the last image.
                currentHorizontalScrollImage--;
                rightScrollButton.GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 90);
            }
            backgroundImage.sprite = horizontalScrollImages[currentHorizontalScrollImage];
        }
    }
    public int CurrentVerticalScrollImage
    {
        get
        {
            return currentVerticalScrollImage;

        }
        set
        {
            // Values past the end wrap to 0, so the right button cycles through the images. A
            // negative value is stored but shows no new sprite.
            if (value > verticalScrollImages.Length - 1)
            {
                currentVerticalScrollImage = 0;
            }
            else
            {
                currentVerticalScrollImage = value;
            }
            if (CurrentVerticalScrollImage >= 0 && currentVerticalScrollImage <= verticalScrollImages.Length - 1)
            {
                backgroundImage.sprite = verticalScrollImages[currentVerticalScrollImage];
            }
        }
    }
    public bool VerticalScroll {
        get
        {
            return verticalScroll;
        }
        set
        {
            verticalScroll = value;
            if (value == true)
            {
                playButton.gameObject.SetActive(true);

            }
            else
            {
                playButton.gameObject.SetActive(false);
            }
        }
    }
    void Start()
    {
        VerticalScroll = false;
        CurrentHorizontalScrollImage = 0;
        leftScrollButton.onClick.AddListener(leftScrollOnClick);
        rightScrollButton.onClick.AddListener(rightScrollOnClick);
        playButton.onClick.AddListener(playButtonOnClick);

    }


    void Update()
    {
    }
    void leftScrollOnClick()
    {

        // This runs before VerticalScroll is cleared, because the setter checks the mode to decide
        // how to step back. Clearing playReady means the Continue step repeats on return.
        CurrentHorizontalScrollImage--;
        VerticalScroll = false;
        rightScrollButton.gameObject.SetActive(true);
        playReady = false;
    }
    void rightScrollOnClick()
    {
        if (!verticalScroll)
        {
            CurrentHorizontalScrollImage++;
        }
        else
        {
            CurrentVerticalScrollImage++;
        }
    }
    void playButtonOnClick()
    {
        // The vertical index keeps its value from earlier browsing, so this shows the image last
        // reached.
        if (!playReady)
        {
            rightScrollButton.gameObject.SetActive(true);
            backgroundImage.sprite = verticalScrollImages[currentVerticalScrollImage];
            playButton.GetComponentInChildren<Text>().text = "Play";
            playReady = true;
        }
        else
        {
            // A Unity object's ToString gives its name followed by the type in brackets. For
            // example, "My Level (UnityEngine.Sprite)" loses its spaces and everything from "("
            // on, and becomes the scene name "MyLevel".
            string sceneToLoad = verticalScrollImages[currentVerticalScrollImage].ToString();
            sceneToLoad = sceneToLoad.Replace(" ", string.Empty);
            int index = sceneToLoad.IndexOf("(");
            sceneToLoad = sceneToLoad.Remove(index);
            SceneManager.LoadScene(sceneToLoad);

        }

    }

}
