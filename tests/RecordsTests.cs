/*
 * Tests for saved records and the screens that show them. GameControl saves times, scores, credits
 * and pack flags to records.dat, and a new GameControl reads them on start. Tests cover the single
 * GameControl, refusal of a file of the wrong type, what Reset clears and keeps, the reset button,
 * the puzzle timer and finish screen, and the record panels. SaveRecords writes a records file
 * before a scene loads, and a time that was never set reads as 3599.999.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class RecordsTests : GameTest
{
    [Fact]
    public void RecordsSavedByOneGameControlAreReadByTheNextStart()
    {
        Load("OMGTitle", () => Make("GameControl").AddComponent<GameControl>());
        GameControl.control.Reset();
        GameControl.control.BestNiagaraTime = 42.5f;
        GameControl.control.readCredits = true;
        GameControl.control.pack3Purchased = true;
        GameControl.control.Save();

        // The engine is reset, the data path is restored and the static control is cleared, so the
        // next GameControl starts as if the app had just launched.
        Engine.Reset();
        Application.persistentDataPath = dataPath;
        GameControl.control = null;
        Load("OMGTitle", () => Make("GameControl").AddComponent<GameControl>());

        Assert.Equal(42.5f, GameControl.control.BestNiagaraTime);
        Assert.True(GameControl.control.readCredits);
        Assert.True(GameControl.control.pack3Purchased);
        // This time was never set, so it reads as the 3599.999 that Reset gives.
        Assert.Equal(3599.999f, GameControl.control.BestAmericanWayTime);
    }
}

public class RecordsRulesTests : GameTest
{
    /// <summary>
    /// A serializable type with a field named like a record but of a different type; saved as
    /// records.dat, it must not load as records.
    /// </summary>
    [System.Serializable]
    class NotRecords { public float bestBlackoutTime = 1; }

    [Fact]
    public void ALaterGameControlReloadsTheFirstAndDestroysItself()
    {
        Load("OMGTitle", () => Make("GameControl").AddComponent<GameControl>());
        var first = GameControl.control;
        first.Reset();
        first.BestBlackoutTime = 12;
        first.Save();
        // The in-memory value is changed after saving, so a reload can be told apart by reading 12
        // again.
        first.BestBlackoutTime = 99;

        // A second GameControl in a later scene is expected to make the first one reload from disk
        // and then destroy itself.
        Load("CompleteGameMenu", () => Make("GameControl (scene copy)").AddComponent<GameControl>());
        Frames(1);

        Assert.Same(first, GameControl.control);
        Assert.Equal(12, first.BestBlackoutTime);
        Assert.Null(GameObject.Find("GameControl (scene copy)"));
        // The frame rate is expected to be set to 60.
        Assert.Equal(60, Application.targetFrameRate);
    }

    [Fact]
    public void ARecordsFileOfAnotherTypeIsRefused()
    {
        // Writes a NotRecords object, serialized with BinaryFormatter, where GameControl looks for
        // its records.
        using (var file = File.Create(Path.Combine(Application.persistentDataPath, "records.dat")))
            new BinaryFormatter().Serialize(file, new NotRecords());

        Assert.Throws<SerializationException>(() => Load("OMGTitle", () => Make("GameControl").AddComponent<GameControl>()));
    }

    [Fact]
    public void ResetClearsTimesScoreAndCreditsButKeepsPacks()
    {
        Load("OMGTitle", () =>
        {
            Make("GameControl").AddComponent<GameControl>();
            // A Text component is added first on the same object as the record panel, which uses
            // it.
            Make("Records").AddComponent<Text>().gameObject.AddComponent<RecordPanelScript>();
        });
        var control = GameControl.control;
        control.BestHKClownTime = 5;
        control.BestVitaminsScore = 9;
        control.readCredits = true;
        control.pack5Purchased = true;

        // Reset sets times to 3599.999, the score to 0 and credits to unread, while keeping
        // purchased packs.
        Object.FindObjectOfType<RecordPanelScript>().ResetRecords();

        Assert.Equal(3599.999f, control.BestHKClownTime);
        Assert.Equal(3599.999f, control.BestTurnstileTime);
        Assert.Equal(0, control.BestVitaminsScore);
        Assert.False(control.readCredits);
        Assert.True(control.pack5Purchased);
        control.BestHKClownTime = 1;
        // Loading after the reset still gives 3599.999, so the reset was saved.
        control.Load();
        Assert.Equal(3599.999f, control.BestHKClownTime);
    }

    [Fact]
    public void ResetDataButtonResetsOnlyOnceCreditsAreRead()
    {
        // Credits are marked read, so the reset button is active and resets the data.
        SaveRecords(c => { c.readCredits = true; c.BestJuggleTime = 7; });
        Load("CreditsAndInfo", () =>
        {
            Make("GameControl").AddComponent<GameControl>();
            Make("ResetButton").AddComponent<ResetDataButton>();
        });
        Frames(1);
        Object.FindObjectOfType<ResetDataButton>().Reset();
        Assert.Equal(3599.999f, GameControl.control.BestJuggleTime);

        // The reset cleared readCredits, so after saving and reloading the scene the button is
        // expected to remove itself.
        GameControl.control.Save();
        Load("CreditsAndInfo", () => Make("ResetButton").AddComponent<ResetDataButton>());
        Frames(1);
        Assert.Null(GameObject.Find("ResetButton"));
    }
}

public class FinishScreenTests : GameTest
{
    GameObject timer, victory;

    void PuzzleScene(string scene)
    {
        Load(scene, () =>
        {
            Persistent();
            var hud = Make("HUD");
            var panel = Make("TimerPanel", hud);
            timer = Make("Timer", panel);
            timer.AddComponent<Text>();
            // The victory screen is child 5 of the first child of UniversalUI.
            victory = GameObject.Find("UniversalUI").transform.GetChild(0).GetChild(5).gameObject;
            var currentTime = timer.AddComponent<CurrentTime>();
            // victory is a private field of CurrentTime, so it is set by reflection.
            typeof(CurrentTime).GetField("victory", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(currentTime, victory);
        });
    }

    [Fact]
    public void TimerCountsTurnsRedPastTheBestAndHidesWithTheVictoryScreen()
    {
        SaveRecords(c => c.BestNiagaraTime = 70);
        PuzzleScene("NiagaraPuzzle");
        var text = timer.GetComponent<Text>();

        // With a best time of 70, the timer at 65 s reads "1:05" with one colour. At 71 s, past
        // the best, it reads "1:11" and its red channel rises.
        Engine.Run(65, 0.5f);
        Assert.Equal("1:05", text.text);
        Assert.Equal(50f / 255f, text.color.r, 3);
        Engine.Run(6, 0.5f);
        Assert.Equal("1:11", text.text);
        Assert.Equal(209f / 255f, text.color.r, 3);

        victory.SetActive(true);
        Frames(1);
        // Showing the victory screen hides the HUD, which is the timer's grandparent.
        Assert.False(timer.transform.parent.parent.gameObject.activeSelf);
    }

    [Fact]
    public void AFasterRunIsSavedAndFlashesNewRecord()
    {
        SaveRecords(c => c.BestBlackoutTime = 200);
        PuzzleScene("Blackout");
        Engine.Run(130);
        var results = ResultsText();
        // A run of 125.7 s is 2 minutes 5.7 seconds and is expected to show as "2:05". It beats
        // the best of 200 and is saved as soon as victory shows.
        results.GetComponent<GetPuzzleNameScript>().record = 125.7f;
        victory.SetActive(true);

        Assert.Equal("You completed \"Blackout\" in 2:05", results.text);
        Assert.Equal(125.7f, GameControl.control.BestBlackoutTime);
        GameControl.control.BestBlackoutTime = 0;
        GameControl.control.Load();
        Assert.Equal(125.7f, GameControl.control.BestBlackoutTime);

        // On the next frame the text gains "NEW RECORD!". The next 0.8 s wraps it in yellow and
        // the 0.8 s after that removes it, so it flashes.
        Frames(1);
        Assert.Equal("You completed \"Blackout\" in 2:05!\n\nNEW RECORD!", results.text);
        Engine.Run(0.8f);
        Assert.Equal("You completed \"Blackout\" in <color=yellow>2:05!\n\nNEW RECORD!</color>", results.text);
        Engine.Run(0.8f);
        Assert.DoesNotContain("yellow", results.text);
    }

    [Fact]
    public void ATieIsNoRecordAndShowsTheBestTime()
    {
        SaveRecords(c => c.BestBlackoutTime = 65);
        PuzzleScene("Blackout");
        // A time equal to the best is no record, so the best time is shown instead of "NEW
        // RECORD!".
        ResultsText().GetComponent<GetPuzzleNameScript>().record = 65;
        victory.SetActive(true);
        Frames(2);
        Assert.Equal("You completed \"Blackout\" in 1:05!\n\nYour best time is: 1:05", ResultsText().text);
    }

    [Fact]
    public void VitaminsHigherScoreWinsAndAnUnlistedSceneSavesNothing()
    {
        SaveRecords(c => c.BestVitaminsScore = 3);
        PuzzleScene("Vitamin");
        ResultsText().GetComponent<GetPuzzleNameScript>().record = 4;
        victory.SetActive(true);
        // For Vitamins a higher score wins: 4 replaces the saved 3.
        Assert.Equal(4, GameControl.control.BestVitaminsScore);

        OpenGames.loadScreenFlip["Sandbox"] = 0;
        Load("Sandbox", () => { });
        victory.SetActive(false);
        ResultsText().GetComponent<GetPuzzleNameScript>().record = 1;
        victory.SetActive(true);
        // Sandbox is not a listed puzzle, so the name reads "NO PUZZLE FOUND" and a record of 1
        // shows as "0:01".
        Assert.StartsWith("You completed \"NO PUZZLE FOUND\" in 0:01!", ResultsText().text);
        GameControl.control.Load();
        // The Blackout time stays at its default, so an unlisted scene saves nothing.
        Assert.Equal(3599.999f, GameControl.control.BestBlackoutTime);
    }
}

public class RecordsPanelTests : GameTest
{
    Text Panel(int gameForRecord)
    {
        var text = Make("Record" + gameForRecord).AddComponent<Text>();
        // The panel's number selects which game's record it shows.
        text.gameObject.AddComponent<RecordPanelScript>().gameForRecord = gameForRecord;
        return text;
    }

    [Fact]
    public void PanelsShowBestTimesAndDashesForNoneSet()
    {
        SaveRecords(c => { c.BestNiagaraTime = 83; c.BestRainbowTime = 30; });
        Text niagara = null, cootie = null, rainbow = null, unknown = null;
        Load("CreditsAndInfo", () =>
        {
            Make("GameControl").AddComponent<GameControl>();
            niagara = Panel(2);
            cootie = Panel(26);
            rainbow = Panel(6);
            unknown = Panel(40);
        });
        Frames(1);

        // An 83 s record reads "1:23", and the unset game 26 reads "--:--".
        Assert.Equal("1:23", niagara.text);
        Assert.Equal("--:--", cootie.text);
        // Rainbow has a saved time of 30, but pack 2 is not owned here, so its panel stays empty.
        Assert.Equal("", rainbow.text);
        // Number 40 matches no puzzle.
        Assert.Equal("Puzzle not Found", unknown.text);
    }

    [Fact]
    public void RainbowRecordAndPackLabelsShowOncePackIsBought()
    {
        SaveRecords(c => { c.BestRainbowTime = 30; c.pack2Purchased = true; });
        Text rainbow = null, bought = null, notBought = null;
        Load("CreditsAndInfo", () =>
        {
            Make("GameControl").AddComponent<GameControl>();
            rainbow = Panel(6);
            bought = Make("Pack2Label").AddComponent<Text>();
            bought.gameObject.AddComponent<ReplaceRecordText>().partOfPack = 2;
            Make("Time", bought.gameObject).SetActive(false);
            notBought = Make("Pack4Label").AddComponent<Text>();
            notBought.gameObject.AddComponent<ReplaceRecordText>().partOfPack = 4;
            Make("Time", notBought.gameObject);
        });
        Frames(1);

        // With pack 2 owned, the same saved time of 30 now reads "0:30".
        Assert.Equal("0:30", rainbow.text);
        Assert.Equal("Best Time:", bought.text);
        Assert.True(bought.transform.GetChild(0).gameObject.activeSelf);
        // An owned pack's label reads "Best Time:", shows its hidden Time child and moves to x
        // -110.
        Assert.Equal(-110, bought.transform.localPosition.x);
        // An unowned pack's label shows the pack's name and hides its Time child.
        Assert.Equal("Hobbies Pack", notBought.text);
        Assert.False(notBought.transform.GetChild(0).gameObject.activeSelf);
    }
}
