/*
 * Tests the game menu, the title carousel and the puzzle information scripts. GameMenu builds a
 * scene by hand: each panel has TapOff, Name, Dates and Image children in that order, a DotManager
 * row holds one Dot per page, and a SwipeScriptNEW on the canvas is wired to arrows, a return
 * button, two DropdownScriptNEW menus and a compare button. CreatePanelButtons fills a list from
 * two label prefabs. CarouselTests pages a SwipeScript through four panels; PuzzleInfoTests feeds
 * text assets to CSVReader, GetInfo and the backup info classes and checks the texts and sizes
 * they set.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameMenuTests : GameTest
{
    PanelScript[] panels;
    SwipeScriptNEW menu;
    Dot[] dots;
    GameObject dropdownList;
    /// <summary>
    /// Two distinct sprites, so Assert.Same can tell whether an image shows the game icon or the
    /// original one.
    /// </summary>
    Sprite game = new Sprite(), original = new Sprite();

    /// <summary>Nine pages; page 6 is a pack's title page.</summary>
    void GameMenu(string scene = "CompleteGameMenu", bool readCredits = true)
    {
        // The record is saved before the scene loads; only the Android credits test passes false.
        SaveRecords(c => c.readCredits = readCredits);
        Load(scene, () =>
        {
            Make("GameControl").AddComponent<GameControl>();
            var canvas = Make("Canvas");
            panels = Enumerable.Range(0, 9).Select(i =>
            {
                var panel = Make("Panel" + i, canvas).AddComponent<PanelScript>();
                panel.goalValue = i;
                panel.isTitlePanel = i == 6;
                // Child order matters: TapOff is child 0 and Image child 3, the indices the icon
                // and pinch tests read.
                Make("TapOff", panel.gameObject);
                Make("Name", panel.gameObject).AddComponent<Text>().text = "Puzzle " + i;
                Make("Dates", panel.gameObject);
                var image = Make("Image", panel.gameObject);
                image.AddComponent<Image>().sprite = game;
                image.AddComponent<Button>();
                // Off on every panel; the pinch test expects the focused page 0's script to be
                // turned on and page 1's to stay off.
                image.AddComponent<ImagePinchScript>().enabled = false;
                panel.gameImage = game;
                panel.originalImage = original;
                // Only page 2 has two original images; the compare button is expected to show
                // there and not on page 0.
                panel.originalImages = i == 2 ? new[] { original, new Sprite() } : new[] { original };
                return panel;
            }).ToArray();
            var dotRow = Make("Dots");
            dotRow.AddComponent<DotManager>();
            dots = Enumerable.Range(0, 9).Select(i =>
            {
                var dot = Make("Dot" + i, dotRow).AddComponent<Dot>();
                dot.gameObject.AddComponent<Image>();
                dot.index = i;
                dot.dotOn = new Sprite();
                dot.dotOff = new Sprite();
                return dot;
            }).ToArray();

            menu = canvas.AddComponent<SwipeScriptNEW>();
            canvas.AddComponent<AudioSource>();
            // 8 is the last index of the nine panels.
            menu.maxPanelValue = 8;
            menu.changeImageButton = Make("Compare").AddComponent<Button>();
            menu.leftArrow = Make("Left").AddComponent<DisappearingUIElement>();
            // The left arrow hides on the first page, the right arrow on the last, and return on
            // the first and on the pack title page 6.
            menu.leftArrow.disappearOn = new[] { 0 };
            menu.rightArrow = Make("Right").AddComponent<DisappearingUIElement>();
            menu.rightArrow.disappearOn = new[] { 8 };
            menu.returnButton = Make("Return").AddComponent<DisappearingUIElement>();
            menu.returnButton.disappearOn = new[] { 0, 6 };
            menu.gameListMenu = Make("GameList").AddComponent<DropdownScriptNEW>();
            menu.infoMenu = Make("InfoMenu").AddComponent<DropdownScriptNEW>();

            dropdownList = Make("List");
            var buttons = Make("Buttons").AddComponent<CreatePanelButtons>();
            buttons.panelChild = dropdownList;
            // Each entry holds a Label child with the Text and the Button, so Entry reaches the
            // button through GetComponentInChildren; the dropdown test expects page 6's entry to
            // be named PackTitle(Clone).
            GameObject LabelPrefab(string name) => Engine.Prefab(() =>
            {
                var entry = new GameObject(name);
                var label = new GameObject("Label");
                label.transform.SetParent(entry.transform);
                label.AddComponent<Text>();
                label.AddComponent<Button>();
                return entry;
            });
            buttons.dropdownPrefab = LabelPrefab("Entry");
            buttons.dropdownPackTitlePrefab = LabelPrefab("PackTitle");
        });
        // One frame runs before GameMenu returns, so each test starts with the list already built
        // and page 0 set up.
        Frames(1);
    }

    Button Entry(int i) => dropdownList.transform.GetChild(i).GetComponentInChildren<Button>();

    [Fact]
    public void SwappingStepsAPageJumpsOverThePackPageAndKeepsIt()
    {
        GameMenu();
        // One step right: after the slide, page 1 has focus at x 0, page 0 has moved out to x
        // -2500, and the two dots have swapped sprites.
        menu.swapPanels(true);
        Frames(30);
        Assert.Equal(1, OpenGames.mainMenuGoal);
        Assert.True(panels[1].isFocus);
        Assert.Equal(0, panels[1].transform.localPosition.x);
        Assert.Equal(-2500, panels[0].transform.localPosition.x);
        Assert.Same(dots[1].dotOn, dots[1].GetComponent<Image>().sprite);
        Assert.Same(dots[0].dotOff, dots[0].GetComponent<Image>().sprite);

        // No frames run here, so the goal is expected to change at once: from 5 a step right skips
        // the pack page 6 and lands on 7, a step left from 7 returns to 5, and at the last page 8
        // a step right stays.
        menu.ChangeGoal(5);
        menu.swapPanels(true);
        Assert.Equal(7, OpenGames.mainMenuGoal);
        menu.swapPanels(false);
        Assert.Equal(5, OpenGames.mainMenuGoal);
        menu.ChangeGoal(8);
        menu.swapPanels(true);
        Assert.Equal(8, OpenGames.mainMenuGoal);
    }

    [Fact]
    public void TheAndroidCreditsSceneKeepsAPlayerWhoHasNotReadThemOnItsPage()
    {
        // OpenGames.goal, not mainMenuGoal, is preset; with credits unread the Android credits
        // scene must still be active after 30 frames, with page 3 centred.
        OpenGames.goal = 3;
        GameMenu("CreditsAndInfo(Android)", readCredits: false);
        Frames(30);
        Assert.Equal("CreditsAndInfo(Android)", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.Equal(0, panels[3].transform.localPosition.x);
    }

    [Fact]
    public void DropdownListsEveryPanelAndDisablesTheCurrentOne()
    {
        GameMenu();
        // One entry per panel; page 6's entry comes from the pack title prefab, and page 4's label
        // copies the panel's Name text.
        Assert.Equal(9, dropdownList.transform.childCount);
        Assert.Equal("PackTitle(Clone)", dropdownList.transform.GetChild(6).name);
        Assert.Equal("Puzzle 4", dropdownList.transform.GetChild(4).GetComponentInChildren<Text>().text);
        Assert.False(Entry(0).interactable);

        // A click sets the goal at once; the clicked entry is disabled and the previous page's
        // entry is enabled again.
        Entry(4).onClick.Invoke();
        Assert.Equal(4, OpenGames.mainMenuGoal);
        Assert.False(Entry(4).interactable);
        Assert.True(Entry(0).interactable);
    }

    [Fact]
    public void ArrowsAndReturnButtonHideOnTheirPages()
    {
        GameMenu();
        // At page 0 only the right arrow shows; page 6 shows the left arrow and hides return; page
        // 8 hides the right arrow and shows return.
        Assert.False(menu.leftArrow.gameObject.activeSelf);
        Assert.True(menu.rightArrow.gameObject.activeSelf);
        Assert.False(menu.returnButton.gameObject.activeSelf);
        menu.ChangeGoal(6);
        Assert.True(menu.leftArrow.gameObject.activeSelf);
        Assert.False(menu.returnButton.gameObject.activeSelf);
        menu.ChangeGoal(8);
        Assert.False(menu.rightArrow.gameObject.activeSelf);
        Assert.True(menu.returnButton.gameObject.activeSelf);
    }

    [Fact]
    public void ArrowEndsHideOnTheirPagesAndShowEachOtherAgain()
    {
        ArrowEnds left = null, right = null;
        Load("CompleteGameMenu", () =>
        {
            // The right arrow is made first so the left one can name it as otherArrow.
            right = Make("Right").AddComponent<ArrowEnds>();
            left = Make("Left").AddComponent<ArrowEnds>();
            (left.disappearOn, left.otherArrowDisappear, left.otherArrow) = (new[] { 0 }, new[] { 7, 8 }, right.gameObject);
            (right.disappearOn, right.otherArrowDisappear, right.otherArrow) = (new[] { 7, 8 }, new[] { 0 }, left.gameObject);
        });
        // Left hides on page 0 and hides the right arrow on 7 and 8; right hides on 7 and 8 and
        // hides the left on 0. The order 0, 8, 3, 7 checks that an arrow hidden on one page shows
        // again on the next, and mainMenuGoal is set directly with two frames per step.
        foreach (var (goal, leftShown, rightShown) in new[] { (0, false, true), (8, true, false), (3, true, true), (7, true, false) })
        {
            OpenGames.mainMenuGoal = goal;
            Frames(2);
            Assert.Equal(leftShown, left.gameObject.activeSelf);
            Assert.Equal(rightShown, right.gameObject.activeSelf);
        }
    }

    [Fact]
    public void WithTheInfoMenuOpenIconsSwitchAndCompareShowsForSeveralImages()
    {
        GameMenu();
        // With the info menu closed, switching icons leaves page 1 showing the game sprite.
        menu.SwitchAllIcons();
        Assert.Same(game, panels[1].transform.GetChild(3).GetComponent<Image>().sprite);

        // With the info menu open, page 0's tap-off child is shown and switching icons gives the
        // original sprite; the compare button is hidden on page 0, which has one original, and
        // shown on page 2, which has two.
        menu.infoMenu.ToggleDropdown();
        Frames(30);
        menu.TogglePanelsTapOffButton();
        Assert.True(panels[0].transform.GetChild(0).gameObject.activeSelf);
        menu.SwitchAllIcons();
        Assert.Same(original, panels[1].transform.GetChild(3).GetComponent<Image>().sprite);
        Assert.False(menu.changeImageButton.gameObject.activeSelf);
        menu.ChangeGoal(2);
        Assert.True(menu.changeImageButton.gameObject.activeSelf);
        // OriginalImageSwap moves page 2 to its second original image.
        panels[2].OriginalImageSwap();
        Assert.Same(panels[2].originalImages[1], panels[2].transform.GetChild(3).GetComponent<Image>().sprite);

        // This toggle closes the menu: one frame in, it still reports Opened;
        // ToggleChangeImageButton hides the compare button at once, and after 30 frames the menu
        // has closed and slid back to x 0.
        menu.infoMenu.ToggleDropdown();
        Frames(1);
        Assert.True(menu.infoMenu.Opened);
        menu.ToggleChangeImageButton();
        Assert.False(menu.changeImageButton.gameObject.activeSelf);
        Frames(30);
        Assert.False(menu.infoMenu.Opened);
        Assert.Equal(0, menu.infoMenu.transform.localPosition.x);
    }

    [Fact]
    public void TheFocusedImageCanBePinchedAndSnapsBack()
    {
        GameMenu();
        // Child 3 is the Image; only the focused page 0's pinch script is enabled.
        var image = panels[0].transform.GetChild(3);
        Assert.True(image.GetComponent<ImagePinchScript>().enabled);
        Assert.False(panels[1].transform.GetChild(3).GetComponent<ImagePinchScript>().enabled);
        Frames(1);
        var start = image.position;

        // Two fingers begin 200 apart, with their midpoint at x 500.
        Input.Touches(new Touch(TouchPhase.Began, new Vector2(400, 900), Vector2.zero), new Touch(TouchPhase.Began, new Vector2(600, 900), Vector2.zero));
        Frames(1);
        // Each step spreads them 50 more on each side, to 300, 400 and 500 apart with the midpoint
        // still at 500, so the image grows while its button is disabled.
        for (int spread = 1; spread <= 3; spread++)
        {
            Input.Touches(new Touch(TouchPhase.Moved, new Vector2(400 - 50 * spread, 900), Vector2.zero), new Touch(TouchPhase.Moved, new Vector2(600 + 50 * spread, 900), Vector2.zero));
            Frames(1);
        }
        Assert.True(image.localScale.x > 1);
        Assert.False(image.GetComponent<Button>().interactable);
        // The image stays while the fingers' midpoint stays, and follows it when both move.
        AssertNear(start, image.position);
        // Both fingers move right 100 per step, giving midpoints of 600 and then 700, which is 200
        // past the start.
        for (int step = 1; step <= 2; step++)
        {
            Input.Touches(new Touch(TouchPhase.Moved, new Vector2(250 + 100 * step, 900), Vector2.zero), new Touch(TouchPhase.Moved, new Vector2(750 + 100 * step, 900), Vector2.zero));
            Frames(1);
        }
        AssertNear(start + new Vector3(200, 0, 0), image.position);

        // Fingers lifted one at a time make no tap.
        Input.Touches(new Touch(TouchPhase.Ended, new Vector2(450, 900), Vector2.zero), new Touch(TouchPhase.Stationary, new Vector2(950, 900), Vector2.zero));
        // The first finger ends at 450 while the second stays at 950; the second ends a frame
        // later.
        Frames(1);
        Input.Touches(new Touch(TouchPhase.Ended, new Vector2(950, 900), Vector2.zero));
        Frames(1);
        Assert.False(image.GetComponent<Button>().interactable);

        // With no touches, 120 frames are given for the image to return to scale one at its home
        // position and for its button to be enabled again.
        Input.Touches();
        Frames(120);
        Assert.Equal(Vector3.one, image.localScale);
        AssertNear(Vector3.zero, image.localPosition);
        Assert.True(image.GetComponent<Button>().interactable);
    }
}

/// <summary>
/// Builds an OMGTitle scene of four title panels assigned to PanelLogo and Panel1 to Panel3, then
/// pages through them by touch, by direct calls and by the left arrow.
/// </summary>
public class CarouselTests : GameTest
{
    [Fact]
    public void SwipeScriptPagesThroughFourPanels()
    {
        SwipeScript carousel = null;
        GameObject[] panels = null;
        Load("OMGTitle", () =>
        {
            Make("GameControl").AddComponent<GameControl>();
            panels = Enumerable.Range(0, 4).Select(i =>
            {
                var panel = Make("Panel" + i);
                panel.AddComponent<PanelScript>().isTitlePanel = true;
                return panel;
            }).ToArray();
            carousel = Make("Carousel").AddComponent<SwipeScript>();
            (carousel.PanelLogo, carousel.Panel1, carousel.Panel2, carousel.Panel3) = (panels[0], panels[1], panels[2], panels[3]);
        });
        Frames(30);
        Assert.Same(panels[0], carousel.currentPanel);

        // A moving touch of (-30, 2) is expected to drag the first panel to x -30, checked to one
        // decimal place.
        Input.Touches(new Touch(TouchPhase.Moved, Vector2.zero, new Vector2(-30, 2)));
        Frames(1);
        Assert.Equal(-30, panels[0].transform.localPosition.x, 1);
        // Ending the touch and then lifting it turns to panel 1, which is centred after 30 frames.
        Input.Touches(new Touch(TouchPhase.Ended, Vector2.zero, new Vector2(-30, 2)));
        Frames(1);
        Input.Touches();
        Frames(30);
        Assert.Same(panels[1], carousel.currentPanel);
        Assert.Equal(0, panels[1].transform.localPosition.x);

        // Starting on panel 1, three calls go to 2, then 3, then stay at 3.
        carousel.moveRight();
        carousel.moveRight();
        carousel.moveRight();
        Assert.Same(panels[3], carousel.currentPanel);
        // The left arrow goes back to panel 2, which is expected to be active.
        Input.Press(KeyCode.LeftArrow);
        Frames(30);
        Assert.Same(panels[2], carousel.currentPanel);
        Assert.True(panels[2].activeSelf);
    }
}

public class PuzzleInfoTests : GameTest
{
    [Fact]
    public void SheetFillsTitlesYearsAndInfoTexts()
    {
        CSVReader reader = null;
        // Two Text objects per kind, named kind0 and kind1.
        Text[] Texts(string kind) => Enumerable.Range(0, 2).Select(i => Make(kind + i).AddComponent<Text>()).ToArray();
        Load("CreditsAndInfo", () =>
        {
            reader = Make("Sheet").AddComponent<CSVReader>();
            // Rows end in \r\n and fields are tab-separated: title, year, then one or more info
            // texts; the first row's two info texts are expected joined by a blank line.
            reader.spreadsheet = new TextAsset("Blackout\t1890\tTilt the balls.\tThen rest.\r\nNiagara\t1895\tOver the falls.");
            reader.titleCollection = Texts("Title");
            reader.yearCollection = Texts("Year");
            reader.infoCollection = Texts("Info");
        });
        Frames(1);
        Assert.Equal("Niagara", reader.titleCollection[1].text);
        Assert.Equal("1890", reader.yearCollection[0].text);
        Assert.Equal("Tilt the balls.\n\nThen rest.", reader.infoCollection[0].text);
        // OpenMoreInfo is expected to record in Application.openedURL the fixed address that the
        // assertion names.
        reader.OpenMoreInfo();
        Assert.Equal("www.google.com", Application.openedURL);
    }

    [Fact]
    public void InfoShowsTheCurrentPagesDateAndDescriptionAndSizesTheText()
    {
        GetInfo info = null;
        Load("CompleteGameMenu", () =>
        {
            info = Make("Info").AddComponent<GetInfo>();
            info.infoText = Make("Text");
            info.infoText.AddComponent<Text>();
            info.infoDate = Make("Date");
            info.infoDate.AddComponent<Text>();
            // Both arrays are indexed by mainMenuGoal: page 0 shows the first date and
            // description, and page 1 the second.
            info.dates = new[] { new TextAsset("1889"), new TextAsset("1900") };
            info.descriptions = new[] { new TextAsset("First."), new TextAsset(string.Join("\n", Enumerable.Repeat("line", 100))) };
        });
        Frames(1);
        Assert.Equal("1889", info.infoDate.GetComponent<Text>().text);
        // A single line is expected to give a height of 1000; the hundred-line text gives 1400,
        // which matches 100 lines at the stub's default fontSize of 14, and its y of -700 is half
        // of 1400, below zero.
        Assert.Equal(1000, info.infoText.GetComponent<RectTransform>().sizeDelta.y);
        OpenGames.mainMenuGoal = 1;
        Frames(1);
        Assert.Equal("1900", info.infoDate.GetComponent<Text>().text);
        Assert.Equal(1400, info.infoText.GetComponent<RectTransform>().sizeDelta.y);
        Assert.Equal(-700, info.infoText.transform.position.y);
    }

    [Fact]
    public void MenuInfoBuildsTheBackUpDropdownAndInfos()
    {
        var menuInfo = new MenuInfo();
        // Two packs of two games each; the list is expected to show each pack's name followed by
        // its games.
        foreach (var pack in new[] { "Classics", "Meltdown" })
        {
            var packInfo = new PackInfo { name = pack };
            for (int i = 0; i < 2; i++)
                packInfo.gameInfos.Add(new GameInfo { name = pack + " " + i, date = new TextAsset("19" + i), description = new TextAsset("About " + pack + " " + i) });
            menuInfo.packs.Add(packInfo);
        }
        GameObject list = null;
        GetInfo_BackUp info = null;
        Load("CompleteGameMenu", () =>
        {
            list = Make("List");
            var buttons = Make("Buttons").AddComponent<CreatePanelButtons_BackUp>();
            buttons.menu = menuInfo;
            buttons.panelChild = list;
            // One prefab serves both pack titles and games, so entries differ only in text and in
            // whether they can be clicked.
            buttons.dropdownPrefab = buttons.dropdownPackTitlePrefab = Engine.Prefab(() =>
            {
                var entry = new GameObject("Entry");
                entry.AddComponent<Text>();
                entry.AddComponent<Button>();
                return entry;
            });
            var menu = Make("Menu").AddComponent<SwipeScriptNEW>();
            menu.gameObject.AddComponent<AudioSource>();
            // 5 is the last index of the six list entries, pack names included.
            menu.maxPanelValue = 5;
            info = Make("Info").AddComponent<GetInfo_BackUp>();
            info.menu = menuInfo;
            info.infoText = Make("Text");
            info.infoText.AddComponent<Text>();
            info.infoDate = Make("Date");
            info.infoDate.AddComponent<Text>();
        });
        // GameControl is made outside the scene builder and marked as having read the credits
        // before the first frame runs.
        GameControl.control = new GameObject("GameControl").AddComponent<GameControl>();
        GameControl.control.readCredits = true;
        Frames(1);

        var names = list.GetComponentsInChildren<Text>().Select(t => t.text).ToArray();
        Assert.Equal(new[] { "Classics", "Classics 0", "Classics 1", "Meltdown", "Meltdown 0", "Meltdown 1" }, names);
        // The first entry, the pack name Classics, cannot be clicked.
        Assert.False(list.transform.GetChild(0).GetComponent<Button>().interactable);

        // Entry 2, Classics 1, is expected to set mainMenuGoal to 2, the entry's own index with
        // pack names counted.
        list.transform.GetChild(2).GetComponent<Button>().onClick.Invoke();
        Assert.Equal(2, OpenGames.mainMenuGoal);
        Frames(1);
        Assert.Equal("About Classics 1", info.infoText.GetComponent<Text>().text);
        // The expected height is 1.88 × 16 + 320 = 350.08, compared to three decimal places.
        Assert.Equal(1.88f * 16 + 320, info.infoText.GetComponent<RectTransform>().sizeDelta.y, 3);
        // Entry 4 is Meltdown 0; its description shows after one frame.
        list.transform.GetChild(4).GetComponent<Button>().onClick.Invoke();
        Frames(1);
        Assert.Equal("About Meltdown 0", info.infoText.GetComponent<Text>().text);
    }
}
