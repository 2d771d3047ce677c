/*
 * Shows one puzzle's best time as text, chosen once at start by the gameForRecord index. Saved
 * data is loaded first. The matching best time from GameControl is then formatted as
 * minutes:seconds by TimeConversion, and a time that formats as 59:59 is replaced by a dash
 * placeholder. The text is never refreshed after Start.
 */
using UnityEngine;
using UnityEngine.UI;

// ReSharper disable once CheckNamespace
public class RecordPanelScript : MonoBehaviour
{
    private Text txt;
    public int gameForRecord;

    private void Start()
    {
        // Load runs before any record is read, so the shown times come from the saved data rather
        // than whatever GameControl held before.
        GameControl.control.Load();
        txt = GetComponent<Text>();
        //depending on the game name provided in the panel field, a record will be shown
        switch (gameForRecord)
        {
            // Each case maps one index to one puzzle's best time field, so the index set on the
            // panel decides which record appears.
            case 0:
                txt.text = TimeConversion(GameControl.control.BestPigsinCloverTime);
                break;
            case 1:
                txt.text = TimeConversion(GameControl.control.BestSlipperySlabsTime);
                break;
            case 2:
                txt.text = TimeConversion(GameControl.control.BestNiagaraTime);
                break;
            case 3:
                txt.text = TimeConversion(GameControl.control.BestQuintupletsTime);
                break;
            case 4:
                txt.text = TimeConversion(GameControl.control.BestQueenMaryTime);
                break;
            case 5:
                txt.text = TimeConversion(GameControl.control.BestLuckyHorseshoeTime);
                break;
            // Index 6 is shown only when pack 2 is bought. Otherwise the Text keeps whatever it
            // held in the scene.
            case 6:
                //used to display records that are only available for purchase 
                if(GameControl.control.pack2Purchased)
                {
                    txt.text = TimeConversion(GameControl.control.BestRainbowTime);
                }
                break;
            case 7:
                txt.text = TimeConversion(GameControl.control.BestRabbitsInCornTime);
                break;
            case 8:
                txt.text = TimeConversion(GameControl.control.BestGoldenRodTime);
                break;
            case 9:
                txt.text = TimeConversion(GameControl.control.BestDiscusTime);
                break;
            case 10:
                txt.text = TimeConversion(GameControl.control.BestJuggleTime);
                break;
            case 11:
                txt.text = TimeConversion(GameControl.control.BestBlackoutTime);
                break;
            case 12:
                txt.text = TimeConversion(GameControl.control.BestRaceForThePoleTime);
                break;
            case 13:
                txt.text = TimeConversion(GameControl.control.BestOomPaulTime);
                break;
            case 14:
                txt.text = TimeConversion(GameControl.control.BestKeepEmRollingForVictoryTime);
                break;
            case 15:
                txt.text = TimeConversion(GameControl.control.BestBowlingTime);
                break;
            case 16:
                txt.text = TimeConversion(GameControl.control.BestDoubleSixTime);
                break;
            case 17:
                txt.text = TimeConversion(GameControl.control.BestDiversTime);
                break;
            case 18:
                txt.text = TimeConversion(GameControl.control.BestFoxhuntTime);
                break;
            case 19:
                txt.text = TimeConversion(GameControl.control.BestBeehiveTime);
                break;
            case 20:
                txt.text = TimeConversion(GameControl.control.BestCatAndMouseTime);
                break;
            case 21:
                txt.text = TimeConversion(GameControl.control.BestGreasedPigsTime);
                break;
            case 22:
                txt.text = TimeConversion(GameControl.control.BestPondsnagTime);
                break;
            case 23:
                txt.text = TimeConversion(GameControl.control.BestWhirlpoolTime);
                break;
            case 24:
                txt.text = TimeConversion(GameControl.control.BestHarlequinTime);
                break;
            case 25:
                txt.text = TimeConversion(GameControl.control.BestSpeechDayTime);
                break;
            case 26:
                txt.text = TimeConversion(GameControl.control.BestPussInCornerTime);
                break;
            // Any index outside 0 to 26 lands here.
            default:
                //the game name provided was not found so it displays as such
                txt.text = "Puzzle not Found"; 
                break;
        }

        //if the player has not completed the puzzle and has the default record time, it will be changed to --:--
        if (txt.text == "59:59")
        {
            // Any time from 3599 up to just under 3600 seconds formats as 59:59 and is treated as
            // no record.
            txt.text = "--:--";
        }
    }

    //takes in a timer float and converts it into minutes:seconds 
    private string TimeConversion(float time)
    {
        // Whole minutes and then whole seconds are counted by repeated subtraction, so the
        // fraction is dropped. For example, 125.7 leaves 2 minutes and 5.7, which gives 5 seconds
        // and "2:05".
        string timeString;
        float min = 0;
    
        // A negative time skips both loops and yields "0:00". Minutes are not padded, so 600 gives
        // "10:00".
        while (time - 60 >= 0)
        {
            time = time - 60;
            min++;
        }
    
        float sec = 0;
    
        while(time - 1 >= 0)
        {
            time = time - 1;
            sec++;
        }
    
        //displays two digits for the seconds
        if (sec >= 10)
        {
            // min and sec only ever hold whole values, so concatenation prints them without
            // decimals.
            timeString = min + ":" + sec;
        }
        else
        {
            // Seconds below ten get a leading zero, so 5 becomes "05".
            timeString = min + ":0" + sec;
        }

        return timeString;
    }

    // ReSharper disable once UnusedMember.Global
    public void ResetRecords()
    {
        // Clears the stored records, but this panel's text is not updated here.
        GameControl.control.Reset();
    }
}
