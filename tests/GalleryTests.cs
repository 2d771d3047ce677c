/*
 * Tests the credits-and-info gallery against a scene that Gallery builds by hand inside Load. The
 * scene has eight panels parked off to the right, a portrait row of eight dots, a hidden landscape
 * row of six, and a dropdown with two page buttons, all wired into a SwipeGamesScript on the
 * canvas. Each test calls Gallery and runs frames. It then drives the scene by arrow keys,
 * touches, device orientation or direct calls, and asserts on OpenGames.goal, panel positions and
 * which objects are active. The fields keep the objects of the last built scene so the tests can
 * reach them after Load returns.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GalleryTests : GameTest
{
    GameObject canvas, dropdown, dotsPortrait, dotsLandscape, loadingScreen;
    GameObject[] panels, dots, landscapeDots;

    void Gallery(bool readCredits = true)
    {
        const int panelCount = 8;
        // The record is saved before the scene loads; only the credits test passes false.
        SaveRecords(c => c.readCredits = readCredits);
        Load("CreditsAndInfo", () =>
        {
            Make("GameControl").AddComponent<GameControl>();
            Make("SceneControl").AddComponent<OpenGames>();
            Make("BlankScreen");
            canvas = Make("Canvas");
            panels = new GameObject[panelCount];
            for (int i = 0; i < panelCount; i++)
            {
                panels[i] = Make("Panel" + i, canvas);
                // Every panel starts at x 2500; the tests expect the current page's panel to end
                // at x 0.
                panels[i].transform.localPosition = new Vector3(2500, 0, 0);
                var panel = panels[i].AddComponent<PanelScript>();
                panel.goalValue = i;
                Make("PlayMode", panels[i]);
                Make("InfoMode", panels[i]);
                Make("GalleryMode", panels[i]);
                Make("Background", panels[i]).AddComponent<Image>();
                Make("Play", panels[i], "playButton").AddComponent<Button>();
                Make("Info", panels[i], "infoButton").AddComponent<Button>();
            }
            dotsPortrait = Make("Dots", canvas);
            dots = Enumerable.Range(0, 8).Select(i => Make("Dot" + i, dotsPortrait)).ToArray();
            dotsLandscape = Make("DotsLandscape", canvas);
            // Six landscape dots against eight portrait ones: the landscape test expects page 7 to
            // be capped at 5, the index of the last landscape dot.
            landscapeDots = Enumerable.Range(0, 6).Select(i => Make("Dot" + i, dotsLandscape)).ToArray();
            // Starts hidden; turning to landscape is expected to show this row and hide the
            // portrait one.
            dotsLandscape.SetActive(false);
            var pictures = Make("Pictures", canvas);
            pictures.SetActive(false);
            loadingScreen = Make("Loading", canvas);
            loadingScreen.SetActive(false);

            dropdown = Make("Dropdown", canvas);
            // The dropdown carries its own Button ahead of the page buttons, which is why the
            // dropdown test skips the first Button it finds.
            dropdown.AddComponent<Button>();
            var dropdownScript = dropdown.AddComponent<DropdownScript>();
            dropdownScript.canvas = canvas;
            dropdownScript.dimBack = Make("DimBack", canvas);
            dropdownScript.dimBack.SetActive(false);
            // Frame is the dropdown's first child, so GetChild(1) in the dropdown test is Button0.
            Make("Frame", dropdown);
            for (int i = 0; i < 2; i++)
            {
                var button = Make("Button" + i, dropdown);
                // Button i sits at (100, -60 × (i + 1)): Button0 at (100, -60), Button1 at (100,
                // -120).
                button.transform.localPosition = new Vector3(100, -60 * (i + 1), 0);
                // A copy per pass: without it every lambda would capture the one shared loop
                // variable and call SwitchPanel(2).
                int page = i;
                button.AddComponent<Button>().onClick.AddListener(() => dropdownScript.SwitchPanel(page));
                button.AddComponent<DropdownButton>();
            }

            var swipe = canvas.AddComponent<SwipeGamesScript>();
            swipe.currentPanel = panels[0];
            swipe.picturesObj = pictures;
            swipe.loadingScreen = loadingScreen;
            swipe.dropdownObj = dropdown;
            swipe.dotsObj = dotsPortrait;
            swipe.dotsObjLandscape = dotsLandscape;
            (swipe.dots1, swipe.dots2, swipe.dots3, swipe.dots4) = (dots[0], dots[1], dots[2], dots[3]);
            (swipe.dots5, swipe.dots6, swipe.dots7, swipe.dots8) = (dots[4], dots[5], dots[6], dots[7]);
            (swipe.dots1Landscape, swipe.dots2Landscape, swipe.dots3Landscape) = (landscapeDots[0], landscapeDots[1], landscapeDots[2]);
            (swipe.dots4Landscape, swipe.dots5Landscape, swipe.dots6Landscape) = (landscapeDots[3], landscapeDots[4], landscapeDots[5]);
        });
    }

    [Fact]
    public void ArrowsMoveOnePageCentringItsPanelAndLightingItsDot()
    {
        Gallery();
        Frames(2);
        // After two frames the first page is expected to be centred with dot 0 lit.
        Assert.Equal(0, panels[0].transform.localPosition.x);
        Assert.True(dots[0].activeSelf);

        Input.Press(KeyCode.RightArrow);
        // Thirty frames let the slide finish before panel 1 is checked at x 0.
        Frames(30);
        Assert.Equal(1, OpenGames.goal);
        Assert.Equal(0, panels[1].transform.localPosition.x);
        Assert.False(panels[0].activeSelf);
        Assert.True(dots[1].activeSelf);
        Assert.False(dots[0].activeSelf);

        // The goal is set both on OpenGames and through ChangeGoal to put the gallery on its last
        // page, 7; a further right arrow must leave it there.
        OpenGames.goal = 7;
        canvas.GetComponent<SwipeGamesScript>().ChangeGoal(7);
        Input.Press(KeyCode.RightArrow);
        Frames(1);
        Assert.Equal(7, OpenGames.goal);
    }

    [Fact]
    public void TheGalleryReopensTheCreditsUntilTheyAreReadAndThenDropsTheBlankScreen()
    {
        Gallery(readCredits: false);
        int loads = 0;
        // Subscribed after Gallery's own load, so only later loads are counted; one frame with
        // unread credits is expected to load a scene once while BlankScreen remains.
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += (scene, mode) => loads++;
        Frames(1);
        Assert.Equal(1, loads);
        Assert.True(GameObject.Find("BlankScreen"));

        // Once the credits are marked read, one frame later the BlankScreen object is expected to
        // be gone.
        GameControl.control.readCredits = true;
        Frames(1);
        Assert.False(GameObject.Find("BlankScreen"));
    }

    [Fact]
    public void AHorizontalSwipeMovesAPageAndAVerticalOneDoesNot()
    {
        Gallery();
        Frames(2);
        // A motion of (-4, 20) is mostly vertical and must not change the page; (-40, 2) is mostly
        // horizontal and leftward, and moves to page 1.
        Input.Touches(new Touch(TouchPhase.Ended, Vector2.zero, new Vector2(-4, 20)));
        Frames(1);
        Assert.Equal(0, OpenGames.goal);
        Input.Touches(new Touch(TouchPhase.Ended, Vector2.zero, new Vector2(-40, 2)));
        Frames(1);
        Assert.Equal(1, OpenGames.goal);
    }

    [Fact]
    public void InfoModeAndPlayModeSwapPanelChildrenAndButtons()
    {
        Gallery();
        Frames(1);
        var swipe = canvas.GetComponent<SwipeGamesScript>();
        // Called directly on the script; the checks read panel 2, not the current page 0.
        swipe.InfoMode();
        Assert.Equal(1, OpenGames.playGalleryInfo);
        Assert.False(panels[2].transform.Find("PlayMode").gameObject.activeSelf);
        Assert.True(panels[2].transform.Find("InfoMode").gameObject.activeSelf);
        Assert.True(panels[2].transform.Find("Play").GetComponent<Button>().interactable);
        Assert.False(panels[2].transform.Find("Info").GetComponent<Button>().interactable);

        // At page 0 a left arrow cannot turn a page; the test expects it to switch back to play
        // mode instead.
        Input.Press(KeyCode.LeftArrow);
        Frames(1);
        Assert.Equal(0, OpenGames.playGalleryInfo);
        Assert.True(panels[2].transform.Find("PlayMode").gameObject.activeSelf);
        Assert.False(panels[2].transform.Find("Play").GetComponent<Button>().interactable);
    }

    [Fact]
    public void TurningToLandscapeCapsThePageAtFiveAndSwitchesTheDots()
    {
        Gallery();
        GameObject narrow = null, image = null;
        Frames(1);
        // The gallery starts on page 7, beyond the six landscape pages.
        OpenGames.goal = 7;
        canvas.GetComponent<SwipeGamesScript>().ChangeGoal(7);
        narrow = Make("PortraitOnly");
        narrow.AddComponent<LandscapeDisableScript>();
        image = Make("Image");
        var scaler = image.AddComponent<LandscapeModeForImages>();
        // After the turn the image's scale is expected to become (landscapeWidth, landscapeHeight,
        // 1), here (2, 0.5, 1).
        scaler.landscapeWidth = 2;
        scaler.landscapeHeight = 0.5f;
        Input.deviceOrientation = DeviceOrientation.Portrait;
        Frames(30);

        // Turning to LandscapeLeft: page 7 becomes 5, the screen follows the device, the dot rows
        // swap, landscape dot 5 lights and the portrait-only object is hidden; a right arrow at 5
        // changes nothing.
        Input.deviceOrientation = DeviceOrientation.LandscapeLeft;
        Frames(2);
        Assert.Equal(5, OpenGames.goal);
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        Assert.True(dotsLandscape.activeSelf);
        Assert.False(dotsPortrait.activeSelf);
        Assert.True(landscapeDots[5].activeSelf);
        Assert.False(narrow.activeSelf);
        Assert.Equal(new Vector3(2, 0.5f, 1), image.transform.localScale);
        Input.Press(KeyCode.RightArrow);
        Frames(1);
        Assert.Equal(5, OpenGames.goal);
    }

    [Fact]
    public void DropdownSlidesOutAndBackWhileItsButtonsStretchAndSquish()
    {
        Gallery();
        Frames(1);
        var script = dropdown.GetComponent<DropdownScript>();
        var button = dropdown.transform.GetChild(1);
        // While the dropdown is closed, its entry buttons are squashed to 0.2 in x.
        Assert.Equal(new Vector3(0.2f, 1, 1), button.localScale);

        script.ToggleDropdown();
        Frames(30);
        // Open: slid to x 510, the dim backdrop shown and Button0 at (100, -60) at full scale.
        Assert.Equal(510, dropdown.transform.localPosition.x);
        Assert.True(script.dimBack.activeSelf);
        AssertNear(new Vector3(100, -60, 0), button.localPosition);
        Assert.Equal(Vector3.one, button.localScale);

        script.ToggleDropdown();
        Frames(30);
        Assert.Equal(0, dropdown.transform.localPosition.x);
        Assert.False(script.dimBack.activeSelf);
        Assert.False(button.gameObject.activeSelf);
        Assert.Equal(new Vector3(0.2f, 1, 1), button.localScale);

        script.ToggleDropdown();
        Frames(30);
        // Skip(1) drops the dropdown's own Button; entry 0 is disabled because page 0 is current.
        var entries = dropdown.GetComponentsInChildren<Button>().Skip(1).ToArray();
        Assert.False(entries[0].interactable);
        Assert.True(entries[1].interactable);
        // A click disables both entries at once, and 30 frames later the gallery is on page 1 and
        // the dropdown has closed.
        entries[1].onClick.Invoke();
        Frames(1);
        Assert.All(entries, e => Assert.False(e.interactable));
        Frames(30);
        Assert.Equal(1, OpenGames.goal);
        Assert.Equal(0, panels[1].transform.localPosition.x);
        Assert.False(script.active);
        Assert.False(entries[1].gameObject.activeSelf);
    }
}
