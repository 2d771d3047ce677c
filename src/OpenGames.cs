using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Moves between scenes and keeps the menus' pages and mode across them in statics.
/// </summary>
public class OpenGames : MonoBehaviour
{
    //the page of the gallery and credits menus
    public static int goal;
    //the page of the game menu
    public static int mainMenuGoal;
    //the game menu's page when it was last left, where it reopens
    public static int lastGameMenuGoal;
    //0 for play mode, 1 for info mode
    public static int playGalleryInfo;
    /// <summary>
    /// Puzzle scene name to the child of UniversalUI that holds its layout, 0 or 1.
    /// </summary>
    public static Dictionary<string, int> loadScreenFlip = new Dictionary<string, int>();

    /// <summary>
    /// Every puzzle scene uses the layout of child 0; none is marked vertical.
    /// </summary>
    public void InitializeOrientationDictionary()
    {
        string[] puzzleScenes =
        {
            "Aerorace", "Blackout", "NiagaraPuzzle", "RainbowPuzzle", "PigsInClover", "SlipperySlabs", "SpiderAndFly",
            "RaceForThePole", "Cootie", "OomPaul", "PussInCorner", "GreasedPigs", "RabbitsInCorn", "GoldenRod", "Beehive_new",
            "Harlequin Puzzle", "CogWheelPuzzle", "Discuss", "Motorist", "Double-Six", "PondsnagPuzzle", "Divers", "Pigybak",
            "SpeechDay", "PinURingit", "LuckyHorseshoe", "QueenMary", "LuckySeven", "RadioTubeTrick", "Foxhunt",
            "AliceInPuzzleland", "BowlingPuzzle", "HongKongClown", "HongKongLadybug", "HongKongCherry", "HongKongSwirl",
            "Turnstile Puzzle", "KeepEmRollingForVictory", "CanYouFeedTheQuintuplets(Cootie)", "MerryToast", "Quintuplets",
            "Geometrical", "FiveLittlePigs", "Whirlpool", "Covered Wagon", "CloverPuzzle", "Juggle", "Dovecote", "BirdGame",
            "Television", "CatAndMouse", "Vitamin", "QuicksilverMercuryDeform", "AmericanWay", "QARadioTubeTrick",
            "QAPinURingit", "Test_Niagara", "Test_SpiderAndFly", "Test_SlipperySlabs", "Test_PigsInClover",
            "Test_LuckyHorseshoe", "Test_Aerorace"
        };
        foreach (string scene in puzzleScenes)
        {
            loadScreenFlip[scene] = 0;
        }
    }

    /// <summary>
    /// Leaving the game menu keeps its page, so coming back reopens it there.
    /// </summary>
    public void SwitchScenes(string sceneName)
    {
        if (SceneManager.GetActiveScene().name == "CompleteGameMenu")
        {
            lastGameMenuGoal = mainMenuGoal;
        }
        SceneManager.LoadScene(sceneName);
    }
}
