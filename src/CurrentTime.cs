/*
 * Shows the time since this object was last enabled as minutes:seconds in its Text, and turns the
 * text reddish once that time passes the best time stored in GameControl.control for the active
 * scene. OnEnable resets the start time, color and flag on every activation, and Update keeps
 * counting until the victory object becomes active. At that point it hides its grandparent object.
 * GetBestTime picks the stored value by exact scene name, and TimeConversion formats the running
 * float.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CurrentTime : MonoBehaviour {
    private Text timeText;
    private float timer;
    /// <summary>
    /// Time.time at the latest enable; timer is measured from this value.
    /// </summary>
    private float startTime;
    /// <summary>
    /// Stored best for the active scene; once timer passes it, the text turns reddish.
    /// </summary>
    private float best;
    /// <summary>
    /// Set once timer passes best, so the color change is applied only once per activation.
    /// </summary>
    private bool notBest;
    [SerializeField]
    private GameObject victory;

    // Use this for initialization
    void Start () {
        timeText = GetComponent<Text>();
        // Start runs after the first OnEnable, so this repeats the lookup OnEnable has already
        // done.
        best = GetBestTime(SceneManager.GetActiveScene().name);
        notBest = false;
    }

    void OnEnable()
    {
        // Fetched here as well because on the first activation OnEnable runs before Start, while
        // timeText is still unset.
        timeText = GetComponent<Text>();
        startTime = Time.time;
        timer = 0;
        // Resets the text to dark grey, undoing any reddish color left from an earlier run.
        timeText.color = new Color(50f/255f, 50f/255f, 50f/255f);
        best = GetBestTime(SceneManager.GetActiveScene().name);
        notBest = false;
    }

    // Update is called once per frame
    void Update () {
        if (!victory.activeSelf)
        {
            timer = Time.time - startTime;
            timeText.text = TimeConversion(timer);
            // With a best of 90, the first frame where timer reaches about 90.01 turns the text
            // reddish; notBest then stops later frames from setting the color again.
            if(timer > best && !notBest)
            {
                timeText.color = new Color(209 / 255f, 90f / 255f, 64f / 255f);
                notBest = true;
            }
        } else
        {
            // Deactivating the grandparent also makes this object inactive in the hierarchy, so
            // Update stops until it is enabled again.
            transform.parent.transform.parent.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Splits the time by repeated subtraction, and only whole seconds are kept. For example, 125.7
    /// loses 60 twice, giving 2 minutes and 5.7 left; that becomes 5 seconds and the 0.7 is
    /// dropped, so the result is "2:05".
    /// </summary>
    string TimeConversion( float time )
    {
        string timeString;

        float minutes = 0;
        while ( time - 60 >= 0 )
        {
            time -= 60;
            minutes += 1;
        }
        float seconds = 0;
        while ( time - 1 >= 0 )
        {
            time -= 1;
            seconds += 1;
        }

        // Seconds below 10 get a leading zero, so 2 minutes and 5 seconds prints "2:05", not
        // "2:5".
        if ( seconds >= 10 )
            timeString = minutes + ":" + seconds;
        else
            timeString = minutes + ":0" + seconds;

        return timeString;
    }

    /// <summary>
    /// Scene names must match exactly, including spaces and punctuation such as "Harlequin Puzzle".
    /// A scene not listed here, and "CloverPuzzle", which assigns nothing, returns the starting
    /// value of best.
    /// </summary>
    float GetBestTime( string sceneName )
    {
        float best = 3599.999f;
        switch(sceneName)
        {
            case "Aerorace":
                best = GameControl.control.BestAeroRaceTime;
                break;
            case "Blackout":
                best = GameControl.control.BestBlackoutTime;
                break;
            case "NiagaraPuzzle":
                best = GameControl.control.BestNiagaraTime;
                break;
            case "RainbowPuzzle":
                best = GameControl.control.BestRainbowTime;
                break;
            case "PigsInClover":
                best = GameControl.control.BestPigsinCloverTime;
                break;
            case "SlipperySlabs":
                best = GameControl.control.BestSlipperySlabsTime;
                break;
            case "SpiderAndFly":
                best = GameControl.control.BestSpiderAndFlyTime;
                break;
            case "RaceForThePole":
                best = GameControl.control.BestRaceForThePoleTime;
                break;
            case "Cootie":
                best = GameControl.control.BestCootieTime;
                break;
            case "OomPaul":
                best = GameControl.control.BestOomPaulTime;
                break;
            case "PussInCorner":
                best = GameControl.control.BestPussInCornerTime;
                break;
            case "GreasedPigs":
                best = GameControl.control.BestGreasedPigsTime;
                break;
            case "RabbitsInCorn":
                best = GameControl.control.BestRabbitsInCornTime;
                break;
            case "GoldenRod":
                best = GameControl.control.BestGoldenRodTime;
                break;
            case "Beehive_new":
                best = GameControl.control.BestBeehiveTime;
                break;
            case "Harlequin Puzzle":
                best = GameControl.control.BestHarlequinTime;
                break;
            case "CogWheelPuzzle":
                best = GameControl.control.BestCogWheelTime;
                break;
            case "Discuss":
                best = GameControl.control.BestDiscusTime;
                break;
            case "Motorist":
                best = GameControl.control.BestMotoristTime;
                break;
            case "Double-Six":
                best = GameControl.control.BestDoubleSixTime;
                break;
            case "PondsnagPuzzle":
                best = GameControl.control.BestPondsnagTime;
                break;
            case "Divers":
                best = GameControl.control.BestDiversTime;
                break;
            case "Pigybak":
                best = GameControl.control.BestPigybakTime;
                break;
            case "SpeechDay":
                best = GameControl.control.BestSpeechDayTime;
                break;
            case "PinURingit":
                best = GameControl.control.BestPinURingitTime;
                break;
            case "LuckyHorseshoe":
                best = GameControl.control.BestLuckyHorseshoeTime;
                break;
            case "QueenMary":
                best = GameControl.control.BestQueenMaryTime;
                break;
            case "LuckySeven":
                best = GameControl.control.BestLuckySevenTime;
                break;
            case "RadioTubeTrick":
                best = GameControl.control.BestRadioTubeTrickTime;
                break;
            case "Foxhunt":
                best = GameControl.control.BestFoxhuntTime;
                break;
            case "AliceInPuzzleland":
                best = GameControl.control.BestAliceInPuzzlelandTime;
                break;
            case "BowlingPuzzle":
                best = GameControl.control.BestBowlingTime;
                break;
            case "HongKongClown":
                best = GameControl.control.BestHKClownTime;
                break;
            case "HongKongLadybug":
                best = GameControl.control.BestHKLadybugTime;
                break;
            case "HongKongCherry":
                best = GameControl.control.BestHKCherryTime;
                break;
            case "HongKongSwirl":
                best = GameControl.control.BestHKSwirlTime;
                break;
            case "Turnstile Puzzle":
                best = GameControl.control.BestTurnstileTime;
                break;
            case "KeepEmRollingForVictory":
                best = GameControl.control.BestKeepEmRollingForVictoryTime;
                break;
            case "CanYouFeedTheQuintuplets(Cootie)":
                best = GameControl.control.BestCanYouFeedTheQuintupletsTime;
                break;
            case "MerryToast":
                best = GameControl.control.BestMerryToastTime;
                break;
            case "Quintuplets":
                best = GameControl.control.BestQuintupletsTime;
                break;
            case "Geometrical":
                best = GameControl.control.BestGeometricalTime;
                break;
            case "FiveLittlePigs":
                best = GameControl.control.BestFiveLittlePigsTime;
                break;
            case "Whirlpool":
                best = GameControl.control.BestWhirlpoolTime;
                break;
            case "Covered Wagon":
                best = GameControl.control.BestCoveredWagonTime;
                break;
            case "CloverPuzzle":
                break;
            case "Juggle":
                best = GameControl.control.BestJuggleTime;
                break;
            case "Dovecote":
                best = GameControl.control.BestDovecoteTime;
                break;
            case "BirdGame":
                best = GameControl.control.BestBirdTime;
                break;
            case "Television":
                best = GameControl.control.BestTelevisionTime;
                break;
            case "CatAndMouse":
                best = GameControl.control.BestCatAndMouseTime;
                break;
            case "Vitamin":
                best = GameControl.control.BestVitaminsScore;
                break;
            case "QuicksilverMercuryDeform":
                best = GameControl.control.BestQuicksilverTime;
                break;
            case "AmericanWay":
                best = GameControl.control.BestAmericanWayTime;
                break;
        }
        return best;
    }
}
