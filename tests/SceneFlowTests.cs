/*
 * Drives the menu scenes through button clicks and checks which scene becomes active, then checks
 * the persistent UI that puzzle scenes share and several small UI behaviours. Each test builds its
 * objects in the callback passed to Load, advances time with Frames or Engine.Run, and asserts on
 * scene names, object activity, text and alpha values. The title test restarts the engine partway
 * through, and static fields survive that restart. So GameControl.control and UICheck.singletonUI
 * are nulled by hand, and the persistent data path is restored, before the second start.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SceneFlowTests : GameTest
{
    /// <summary>
    /// Reassigned by every Title call, so after a restart it refers to the new scene's button and
    /// not the one from before the reset.
    /// </summary>
    Button titleButton;

    /// <summary>
    /// Builds the title scene with the persistent UI, an OpenGames controller and a button whose
    /// click runs TitleButton.CheckCreditsRead; called once on each side of Engine.Reset.
    /// </summary>
    void Title() => Load("OMGTitle", () =>
    {
        Persistent();
        Make("SceneControl").AddComponent<OpenGames>();
        var title = Make("TitleButton");
        titleButton = title.AddComponent<Button>();
        titleButton.onClick.AddListener(title.AddComponent<TitleButton>().CheckCreditsRead);
    });

    [Fact]
    public void TitleSendsAFirstTimePlayerToTheCreditsAndLaterOnesToTheGameMenu()
    {
        Title();
        Frames(2);
        // GameObject.Find skips inactive objects, so this passes whether the UniversalUI is hidden
        // or absent on the title screen.
        Assert.False(GameObject.Find("UniversalUI"));
        titleButton.onClick.Invoke();
        // A first-time player's click needs one frame before the active scene reads
        // CreditsAndInfo.
        Frames(1);
        Assert.Equal("CreditsAndInfo", SceneManager.GetActiveScene().name);

        // Statics keep their values across Engine.Reset, so the singletons are cleared to let the
        // new scene's objects take their place, and the data path is set back so the second start
        // reads what the first left there.
        Engine.Reset();
        Application.persistentDataPath = dataPath;
        GameControl.control = null;
        UICheck.singletonUI = null;
        Title();
        Frames(2);
        titleButton.onClick.Invoke();
        // No frame is stepped after this click, yet CompleteGameMenu is already active, so a
        // returning player is switched at once.
        Assert.Equal("CompleteGameMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void GameMenuSendsAPlayerWhoHasNotReadTheCreditsThereAndReopensItsPage()
    {
        // The saved record has readCredits false before the menu loads, so the menu's start-up
        // sees a player who has skipped the credits.
        SaveRecords(c => c.readCredits = false);
        Load("CompleteGameMenu", () =>
        {
            Persistent();
            Make("SceneControl").AddComponent<OpenGames>();
            Make("Menu").AddComponent<AudioSource>().gameObject.AddComponent<SwipeScriptNEW>();
        });
        Frames(1);
        // One frame after loading, the menu has already sent the player to CreditsAndInfo.
        Assert.Equal("CreditsAndInfo", SceneManager.GetActiveScene().name);

        // readCredits is set in memory so the next menu load stays put; Single also checks that
        // only one OpenGames exists after this second Load.
        GameControl.control.readCredits = true;
        OpenGames.mainMenuGoal = 4;
        Load("CompleteGameMenu", () => Make("SceneControl").AddComponent<OpenGames>());
        Object.FindObjectsOfType<OpenGames>().Single().SwitchScenes("Blackout");
        // SwitchScenes is expected to store the page the menu was on, the static mainMenuGoal of
        // 4, in lastGameMenuGoal so the menu can reopen it later.
        Assert.Equal(4, OpenGames.lastGameMenuGoal);

        OpenGames.goal = 3;
        // SetPanelToZero is expected to reset the static OpenGames.goal, here from 3 to 0.
        new GameObject("Reset").AddComponent<ResetPanel>().SetPanelToZero();
        Assert.Equal(0, OpenGames.goal);
    }
}

public class UniversalUITests : GameTest
{
    /// <summary>
    /// Reassigned by each Puzzle call and by the inline Blackout setup, so assertions read the
    /// Instructions object of the current scene.
    /// </summary>
    GameObject instructions;

    /// <summary>
    /// Builds a puzzle scene's Instructions and both loading screens without calling Persistent, so
    /// only the UI kept from an earlier scene is present.
    /// </summary>
    void Puzzle(string scene) => Load(scene, () =>
    {
        instructions = Make("Instructions");
        Make("LoadingScreen_hort");
        Make("LoadingScreen_vert");
    });

    [Fact]
    public void UniversalUIIsKeptOnceShownOnPuzzlesAndHiddenOnMenus()
    {
        GameObject ui = null;
        Load("OMGTitle", () => ui = Persistent());
        // On the title scene the persistent UI exists but is inactive.
        Assert.False(ui.activeSelf);

        // Persistent is called a second time here; the Single check below expects only one UICheck
        // to remain afterwards.
        Load("Blackout", () => { Persistent(); instructions = Make("Instructions"); Make("LoadingScreen_hort"); Make("LoadingScreen_vert"); });
        Frames(1);
        Assert.Single(Object.FindObjectsOfType<UICheck>());
        Assert.True(ui.activeSelf);
        // On a puzzle the first child is shown and the second hidden, the horizontal loading
        // screen is hidden or removed while the vertical one stays, and the instructions start
        // hidden.
        Assert.True(ui.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(ui.transform.GetChild(1).gameObject.activeSelf);
        Assert.False(GameObject.Find("LoadingScreen_hort"));
        Assert.True(GameObject.Find("LoadingScreen_vert"));
        Assert.False(instructions.activeSelf);

        var infoButton = ui.GetComponent<InfoPressed>().infoButton;
        // The UI's info button toggles this scene's Instructions: the first click shows them and
        // the second hides them again.
        infoButton.onClick.Invoke();
        Assert.True(instructions.activeSelf);
        infoButton.onClick.Invoke();
        Assert.False(instructions.activeSelf);

        // An empty menu scene hides the UI again; loading LuckySeven afterwards shows the same
        // object, with that scene's new instructions hidden.
        Load("CompleteGameMenu", () => { });
        Assert.False(ui.activeSelf);
        Puzzle("LuckySeven");
        Assert.True(ui.activeSelf);
        Assert.False(instructions.activeSelf);
    }

    [Fact]
    public void EnableDisableInfoTogglesTheInstructions()
    {
        Button info = null;
        Load("Cootie", () =>
        {
            Make("Instructions");
            info = Make("Info").AddComponent<Button>();
            info.gameObject.AddComponent<EnableDisableInfo>().infoButton = info;
        });
        Frames(1);
        var script = Object.FindObjectOfType<EnableDisableInfo>();
        // The target was never assigned in setup, so after one frame the script is expected to
        // have found Instructions on its own and hidden it.
        Assert.False(script.target.activeSelf);
        info.onClick.Invoke();
        Assert.True(script.target.activeSelf);
    }

    [Fact]
    public void LoadingTextCyclesAndSilencesEverySound()
    {
        Text text = null;
        AudioSource music = null;
        Load("OMGTitle", () =>
        {
            text = Make("Loading").AddComponent<Text>();
            text.gameObject.AddComponent<loadingTextScript>();
            music = Make("Music").AddComponent<AudioSource>();
        });
        Frames(1);
        // Frame 1 shows three dots; 19 more frames (20 in total) give one dot, then every 20
        // frames adds one, so the text wraps from three dots back to one.
        Assert.Equal("Loading...", text.text);
        music.Play();
        Frames(19);
        Assert.Equal("Loading.", text.text);
        // The music started between those checks is no longer playing by frame 20.
        Assert.False(music.isPlaying);
        Frames(20);
        Assert.Equal("Loading..", text.text);
        Frames(20);
        Assert.Equal("Loading...", text.text);
    }

    [Fact]
    public void CountdownCountsToGoFadingInAndIsGoneAfterFourSeconds()
    {
        GameObject countdown = null;
        Load("Aerorace", () =>
        {
            countdown = Make("Countdown");
            countdown.AddComponent<CountdownScript>();
            Make("Count", countdown).AddComponent<Text>();
        });
        var fade = countdown.GetComponentInChildren<CanvasRenderer>();
        var text = countdown.GetComponentInChildren<Text>();
        // Cumulative times: at 0.5 s the alpha is 0.1, at 1.1 s the text is 2, at 2.1 s it is 1,
        // at 3.2 s it is GO!, and at 4.2 s the object is destroyed, which Assert.False detects
        // through Unity's overloaded null check.
        Engine.Run(0.5f, 0.1f);
        Assert.Equal(0.1f, fade.GetAlpha(), 3);
        Engine.Run(0.6f, 0.1f);
        Assert.Equal("2", text.text);
        Engine.Run(1, 0.1f);
        Assert.Equal("1", text.text);
        Engine.Run(1.1f, 0.1f);
        Assert.Equal("GO!", text.text);
        Engine.Run(1, 0.1f);
        Assert.False(countdown);
    }

    [Fact]
    public void VictoryScreenPartsFadeInAtTheirOwnSpeeds()
    {
        GameObject screen = null;
        Load("Aerorace", () =>
        {
            screen = Make("Victory");
            screen.AddComponent<FadeInScript>();
            for (int i = 0; i < 6; i++) Make("Part" + i, screen).AddComponent<Text>();
            // The screen is built inactive and activated later so the fade starts at a time the
            // test controls; all six parts begin at alpha 0.
            screen.SetActive(false);
        });
        screen.SetActive(true);
        var parts = screen.GetComponentsInChildren<CanvasRenderer>();
        Assert.All(parts, p => Assert.Equal(0, p.GetAlpha()));
        Engine.Run(1, 0.1f);
        // After one second part 0 is fully shown while part 1 is at 0.5 and part 5 at 0.1, so each
        // later part fades more slowly.
        Assert.Equal(1, parts[0].GetAlpha(), 3);
        Assert.Equal(0.5f, parts[1].GetAlpha(), 3);
        Assert.Equal(0.1f, parts[5].GetAlpha(), 3);
    }

    [Fact]
    public void MenusToggleHideAllAndTakeTheFont()
    {
        GameObject menu = null, pictures = null, texts = null;
        var font = new Font();
        Load("CreditsAndInfo", () =>
        {
            menu = Make("Menu");
            menu.AddComponent<ToggleDropDown>();
            menu.SetActive(false);
            pictures = Make("Pictures");
            pictures.AddComponent<DisableAllScript>();
            Make("Picture", pictures);
            var hidden = Make("Hidden", pictures);
            hidden.SetActive(false);
            texts = Make("Texts");
            texts.AddComponent<FontConverterScript>().font = font;
            var bold = Make("Bold", texts).AddComponent<Text>();
            bold.fontStyle = FontStyle.Bold;
            bold.gameObject.SetActive(false);
        });
        Frames(1);
        var toggle = menu.GetComponent<ToggleDropDown>();
        // The menu starts inactive, and each toggle followed by a frame flips it: shown, hidden,
        // shown.
        foreach (bool shown in new[] { true, false, true })
        {
            toggle.ToggleMenu();
            Frames(1);
            Assert.Equal(shown, menu.activeSelf);
        }

        // DisableAll hides the parent and its first child; the second child was inactive already.
        pictures.GetComponent<DisableAllScript>().DisableAll();
        Assert.False(pictures.activeSelf);
        Assert.False(pictures.transform.GetChild(0).gameObject.activeSelf);

        // Passing true includes inactive children, because Bold was deactivated in setup; the font
        // script is still expected to have given it the font and cleared its bold style.
        var text = texts.GetComponentInChildren<Text>(true);
        Assert.Same(font, text.font);
        Assert.Equal(FontStyle.Normal, text.fontStyle);
    }
}

public class OlderLoaderTests : GameTest
{
    [Fact]
    public void LevelButtonsLoadTheirScenes()
    {
        // Index 4 (Niagara) and index 0 (AeroRacer) are expected to load NiagaraPuzzle and
        // Aerorace, so the button names differ from the scene names.
        var names = new[] { "AeroRacer", "Blackout", "PigsInClover", "SlipperySlabs", "Niagara", "Rainbow Puzzle" };
        Load("Levels", () =>
        {
            // Each button is a child named Button under an object named after its level, and the
            // loader is added once every button exists.
            foreach (var n in names) Make("Button", Make(n)).AddComponent<Button>();
            Make("Loader").AddComponent<LevelLoading>();
        });
        Frames(1);
        // Buttons are found through their parent's name and kept in the same order as names.
        var buttons = names.Select(n => GameObject.Find(n).GetComponentInChildren<Button>()).ToArray();
        buttons[4].onClick.Invoke();
        Assert.Equal("NiagaraPuzzle", SceneManager.GetActiveScene().name);
        buttons[0].onClick.Invoke();
        Assert.Equal("Aerorace", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void MenuBackButtonLoadsTheMainMenu()
    {
        Button back = null;
        Load("Levels", () =>
        {
            back = Make("Button", Make("Main Menu Back")).AddComponent<Button>();
            Make("Back").AddComponent<MenuLoading>();
        });
        Frames(1);
        back.onClick.Invoke();
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void MainMenuScrollsItsImagesAndPlaysTheChosenScene()
    {
        MainMenu menu = null;
        Load("MainMenu", () =>
        {
            menu = Make("Menu").AddComponent<MainMenu>();
            menu.backgroundImage = Make("Background").AddComponent<Image>();
            menu.leftScrollButton = Make("Left").AddComponent<Button>();
            menu.rightScrollButton = Make("Right").AddComponent<Button>();
            menu.playButton = Make("Play").AddComponent<Button>();
            Make("Label", menu.playButton.gameObject).AddComponent<Text>();
            menu.horizontalScrollImages = new[] { new Sprite { name = "Intro" }, new Sprite { name = "Rules" } };
            menu.verticalScrollImages = new[] { new Sprite { name = "Slippery Slabs" }, new Sprite { name = "Pigs In Clover" } };
        });
        Frames(1);
        // With the first image showing, the play button is hidden.
        Assert.False(menu.playButton.gameObject.activeSelf);
        // Scrolling right onto the second horizontal image shows the play button, labelled
        // Continue.
        menu.rightScrollButton.onClick.Invoke();
        Assert.Equal("Rules", menu.backgroundImage.sprite.name);
        Assert.True(menu.playButton.gameObject.activeSelf);
        Assert.Equal("Continue", menu.playButton.GetComponentInChildren<Text>().text);

        // Continue relabels the button Play; the next scroll moves on to the second vertical
        // image, and Play loads a scene whose name is the sprite's name without spaces.
        menu.playButton.onClick.Invoke();
        Assert.Equal("Play", menu.playButton.GetComponentInChildren<Text>().text);
        menu.rightScrollButton.onClick.Invoke();
        Assert.Equal("Pigs In Clover", menu.backgroundImage.sprite.name);
        menu.playButton.onClick.Invoke();
        Assert.Equal("PigsInClover", SceneManager.GetActiveScene().name);
    }
}
