/*
 * Builds the end-of-puzzle message on a UI Text when the object is enabled. The active scene's
 * name picks the puzzle's display name and its saved best. The run's record is compared with that
 * best, and when it improves on it, the new value is written back through GameControl and saved.
 * The public record must be set before the object is enabled, because OnEnable reads it once. With
 * no new record the message ends with the best time; with one, Update keeps rebuilding the
 * message, alternating plain and yellow text after "NEW RECORD!". TimeConversion formats both
 * values as minutes and zero-padded seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GetPuzzleNameScript : MonoBehaviour
{
	/// <summary>
	/// Fetched by OnEnable on every enable; Update writes through it only while newRecord is true.
	/// </summary>
	private Text txt;
	/// <summary>
	/// Run result supplied by other code before enable, formatted by TimeConversion as seconds;
	/// lower beats the stored best in every case except the Vitamin scene, where higher does.
	/// </summary>
	public float record;
	/// <summary>
	/// Stored best for the current scene, copied from GameControl by PuzzleNameFinder and replaced
	/// by record when record beats it; it keeps its previous value when the scene name matches no
	/// case.
	/// </summary>
	private float bestRecord;
	/// <summary>
	/// Set to true only by PuzzleNameFinder on an improvement; OnEnable clears it first, so a
	/// record from an earlier enable does not carry over and restart the flashing.
	/// </summary>
	private bool newRecord;
	private int newRecordCounter;
	/// <summary>
	/// Flash phase: false gives the plain text, true wraps the time and "NEW RECORD!" in a yellow
	/// color tag; it is flipped after each rebuild and not reset on enable.
	/// </summary>
	private bool isYellow;
	private int countdown;
	/// <summary>
	/// Built once in OnEnable and kept, so Update can reassemble the message on each flash without
	/// running the scene lookup, the load or the save again.
	/// </summary>
	private string completedGame, timeScore;
	/// <summary>
	/// Minimum seconds between flashes; with 0.75, a full plain-then-yellow cycle takes at least
	/// 1.5 seconds.
	/// </summary>
	private float scoreColorChangeDelay = 0.75f;
	/// <summary>
	/// Time.time of the last rebuild; it starts at 0 and is not reset on enable, so after a long
	/// gap the first rebuild comes on the next Update.
	/// </summary>
	private float lastTimeScoreColorChanged;

	void OnEnable()
	{
		// GetComponent returns null when the object has no Text, and the first write to txt.text
		// then throws.
		txt = GetComponent<Text> ();

		// Must come before the PuzzleNameFinder call below, which can only ever set newRecord to
		// true.
		newRecord = false;
		// PuzzleNameFinder also loads the saved data, sets bestRecord and newRecord, and may save
		// a new best, so every later step depends on this line running first.
		completedGame = "You completed \"" + PuzzleNameFinder (SceneManager.GetActiveScene ().name) + "\" in ";
		// Example: a record of 125.7 gives "2:05", so the text so far reads "... in 2:05".
		timeScore = TimeConversion (record);
		txt.text =  completedGame + timeScore;
		// On a new record the text is left without its closing "!" until Update's first rebuild
		// adds it together with "NEW RECORD!".
		if (newRecord == false) 
		{
			// For an unmatched scene, bestRecord keeps its earlier value, which is 0 on the first
			// enable and shows as "0:00".
			txt.text += "!\n\nYour best time is: " + TimeConversion (bestRecord);
		}
		
	}

	void Update()
	{
		// Time.time counts seconds since the game started, so this gate rebuilds the text at most
		// once per scoreColorChangeDelay rather than every frame.
		if (newRecord == true && Time.time > lastTimeScoreColorChanged + scoreColorChangeDelay) 
		{
			// The text is rebuilt from the kept parts each time rather than edited in place, so
			// color tags never pile up.
			txt.text = completedGame;

			if (isYellow == true) 
			{
				// Unity's Text renders the color tag as markup only when its rich text option is
				// on; otherwise the tags appear as literal characters.
				txt.text += "<color=yellow>";
			}

			txt.text += timeScore + "!\n\nNEW RECORD!";

			if (isYellow == true) 
			{
				txt.text += "</color>";
			}

			lastTimeScoreColorChanged = Time.time;
			// Flipped after drawing, so the phases alternate: with isYellow false at the start,
			// the first rebuild is plain and the second is yellow.
			isYellow = !isYellow;

		}
	}

	/// <summary>
	/// Maps the exact, case-sensitive scene name to a display name and, as a side effect, updates
	/// that puzzle's stored best. Each matched case reads the stored best into bestRecord. If
	/// record beats it, the case stores record in both places, saves, and sets newRecord. Some
	/// scene names share one stored field, so a best set under any of them counts for all.
	/// </summary>
	string PuzzleNameFinder (string sceneName)
	{
		// Runs before any case reads a stored best, so the comparisons use freshly loaded values;
		// it also runs when no case matches.
		GameControl.control.Load ();

		switch (sceneName) 
		{
		case "Aerorace":
			bestRecord = GameControl.control.BestAeroRaceTime;

			// The comparison is strict: a time equal to the stored best is not a new record and
			// triggers no save. Example: with a best of 90.0 and a record of 85.2, bestRecord
			// becomes 85.2, the data is saved, and the message flashes.
			if (record < bestRecord)
			{
				bestRecord = record;
				GameControl.control.BestAeroRaceTime = record;
				// Save runs only on an improvement and only after the new value is written to
				// GameControl, so the saved data includes it.
				GameControl.control.Save ();
				newRecord = true;

			}

			return "Aero Race";
		case "Blackout":
			bestRecord = GameControl.control.BestBlackoutTime;

			if (record < bestRecord)
			{
				bestRecord = record;
				GameControl.control.BestBlackoutTime = record;
				GameControl.control.Save ();
				newRecord = true;

			}
			return "Blackout";
		case "NiagaraPuzzle":
			bestRecord = GameControl.control.BestNiagaraTime;

			if (record < bestRecord)
			{
				bestRecord = record;
				GameControl.control.BestNiagaraTime = record;
				GameControl.control.Save ();
				newRecord = true;

			}
			return "The Niagara Puzzle";
		case "RainbowPuzzle":
			bestRecord = GameControl.control.BestRainbowTime;

			if (record < bestRecord)
			{
				bestRecord = record;
				GameControl.control.BestRainbowTime = record;
				GameControl.control.Save ();
				newRecord = true;

			}
			return "The Rainbow Puzzle";
		case "PigsInClover":
			bestRecord = GameControl.control.BestPigsinCloverTime;

			if (record < bestRecord)
			{
				bestRecord = record;
				GameControl.control.BestPigsinCloverTime = record;
				GameControl.control.Save ();
				newRecord = true;

			}
			return "Pigs in Clover";
		case "SlipperySlabs":
			bestRecord = GameControl.control.BestSlipperySlabsTime;

			if (record < bestRecord)
			{
				bestRecord = record;
				GameControl.control.BestSlipperySlabsTime = record;
				GameControl.control.Save ();
				newRecord = true;

			}
			return "Slippery Slabs";
		case "SpiderAndFly":
			bestRecord = GameControl.control.BestSpiderAndFlyTime;

			if (record < bestRecord)
			{
				bestRecord = record;
				GameControl.control.BestSpiderAndFlyTime = record;
				GameControl.control.Save ();
				newRecord = true;

			}
			return "The Spider and The Fly";
		case "RaceForThePole":
			bestRecord = GameControl.control.BestRaceForThePoleTime;

			if (record < bestRecord)
			{
				bestRecord = record;
				GameControl.control.BestRaceForThePoleTime = record;
				GameControl.control.Save ();
				newRecord = true;

			}
			return "Race For The Pole";
		case "Cootie":
			bestRecord = GameControl.control.BestCootieTime;

			if (record < bestRecord)
			{
				bestRecord = record;
				GameControl.control.BestCootieTime = record;
				GameControl.control.Save ();
				newRecord = true;

			}
			return "Cootie Game";
		case "OomPaul":
			bestRecord = GameControl.control.BestOomPaulTime;

			if (record < bestRecord)
			{
				bestRecord = record;
				GameControl.control.BestOomPaulTime = record;
				GameControl.control.Save ();
				newRecord = true;

			}
			return "Oom Paul";
		case "PussInCorner":
			bestRecord = GameControl.control.BestPussInCornerTime;

			if (record < bestRecord)
			{
				bestRecord = record;
				GameControl.control.BestPussInCornerTime = record;
				GameControl.control.Save ();
				newRecord = true;

			}
			return "Puss in the Corner";
		case "GreasedPigs":
			bestRecord = GameControl.control.BestGreasedPigsTime;

			if (record < bestRecord)
			{
				bestRecord = record;
				GameControl.control.BestGreasedPigsTime = record;
				GameControl.control.Save ();
				newRecord = true;

			}
			return "Greased Pigs";
	case "RabbitsInCorn":
		bestRecord = GameControl.control.BestRabbitsInCornTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestRabbitsInCornTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Rabbits in Corn";
	case "GoldenRod":
		bestRecord = GameControl.control.BestGoldenRodTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestGoldenRodTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Golden Rod";
	case "Beehive_new":
		bestRecord = GameControl.control.BestBeehiveTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestBeehiveTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Beehive";
	// Scene names are matched exactly, spaces included, so a scene whose name differs falls
	// through to the default case.
	case "Harlequin Puzzle":
		bestRecord = GameControl.control.BestHarlequinTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestHarlequinTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Harlequin";
	case "CogWheelPuzzle":
		bestRecord = GameControl.control.BestCogWheelTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestCogWheelTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Cog Wheel";
	case "Discuss":
		bestRecord = GameControl.control.BestDiscusTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestDiscusTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Discuss";
	case "Motorist":
		bestRecord = GameControl.control.BestMotoristTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestMotoristTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Motorist";
	case "Double-Six":
		bestRecord = GameControl.control.BestDoubleSixTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestDoubleSixTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Double-Six";
	case "PondsnagPuzzle":
		bestRecord = GameControl.control.BestPondsnagTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestPondsnagTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Pondsnag";
	case "Divers":
		bestRecord = GameControl.control.BestDiversTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestDiversTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Divers";
	case "Pigybak":
		bestRecord = GameControl.control.BestPigybakTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestPigybakTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Pigybak";
	case "SpeechDay":
		bestRecord = GameControl.control.BestSpeechDayTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestSpeechDayTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Speech Day";
	case "PinURingit":
		bestRecord = GameControl.control.BestPinURingitTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestPinURingitTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Pin-U-Ringit";
	case "LuckyHorseshoe":
		bestRecord = GameControl.control.BestLuckyHorseshoeTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestLuckyHorseshoeTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Lucky Horseshoe";
	case "QueenMary":
		bestRecord = GameControl.control.BestQueenMaryTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestQueenMaryTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Queen Mary";
	case "LuckySeven":
		bestRecord = GameControl.control.BestLuckySevenTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestLuckySevenTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Lucky Seven";
	case "RadioTubeTrick":
		bestRecord = GameControl.control.BestRadioTubeTrickTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestRadioTubeTrickTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Radio Tube Trick";
	case "Foxhunt":
		bestRecord = GameControl.control.BestFoxhuntTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestFoxhuntTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Foxhunt";
	case "AliceInPuzzleland":
		bestRecord = GameControl.control.BestAliceInPuzzlelandTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestAliceInPuzzlelandTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Alice in Puzzleland";
	case "BowlingPuzzle":
		bestRecord = GameControl.control.BestBowlingTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestBowlingTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Bowling";
	case "HongKongClown":
		bestRecord = GameControl.control.BestHKClownTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestHKClownTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Hong Kong Clown";
	case "HongKongLadybug":
		bestRecord = GameControl.control.BestHKLadybugTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestHKLadybugTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Hong Kong Ladybug";
	case "HongKongCherry":
		bestRecord = GameControl.control.BestHKCherryTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestHKCherryTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Hong Kong Cherry";
	case "HongKongSwirl":
		bestRecord = GameControl.control.BestHKSwirlTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestHKSwirlTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Hong Kong Swirl";
	case "Turnstile Puzzle":
		bestRecord = GameControl.control.BestTurnstileTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestTurnstileTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Turnstile";
	case "KeepEmRollingForVictory":
		bestRecord = GameControl.control.BestKeepEmRollingForVictoryTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestKeepEmRollingForVictoryTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Keep 'Em Rolling for Victory";
	// This scene keeps its own stored best, separate from the "Cootie" scene above.
	case "CanYouFeedTheQuintuplets(Cootie)":
		bestRecord = GameControl.control.BestCanYouFeedTheQuintupletsTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestCanYouFeedTheQuintupletsTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Can you Feed the Quintuplets";
	case "MerryToast":
		bestRecord = GameControl.control.BestMerryToastTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestMerryToastTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "The Merry Toast Puzzle";
	case "Quintuplets":
		bestRecord = GameControl.control.BestQuintupletsTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestQuintupletsTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Quintuplets: The 5 Baby Game";
	case "Geometrical":
		bestRecord = GameControl.control.BestGeometricalTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestGeometricalTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Geometrical";
	case "FiveLittlePigs":
		bestRecord = GameControl.control.BestFiveLittlePigsTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestFiveLittlePigsTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Five Little Pigs";
	case "Whirlpool":
		bestRecord = GameControl.control.BestWhirlpoolTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestWhirlpoolTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Whirlpool";
	case "Covered Wagon":
		bestRecord = GameControl.control.BestCoveredWagonTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestCoveredWagonTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Covered Wagon";
	case "CloverPuzzle":
		bestRecord = GameControl.control.BestCloverTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestCloverTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Clover";
	case "Juggle":
		bestRecord = GameControl.control.BestJuggleTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestJuggleTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Juggle";
	case "Dovecote":
		bestRecord = GameControl.control.BestDovecoteTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestDovecoteTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Dovecote";
	case "BirdGame":
		bestRecord = GameControl.control.BestBirdTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestBirdTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Bird";
	case "Television":
		bestRecord = GameControl.control.BestTelevisionTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestTelevisionTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Television";
	case "CatAndMouse":
		bestRecord = GameControl.control.BestCatAndMouseTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestCatAndMouseTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Cat and Mouse";
	// The only case compared the other way: record counts as a score, and only a higher value
	// becomes the new best in BestVitaminsScore. OnEnable still formats it with TimeConversion in
	// the message.
	case "Vitamin":
		bestRecord = GameControl.control.BestVitaminsScore;

		if (record > bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestVitaminsScore = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Vitamin";
	case "QuicksilverMercuryDeform":
		bestRecord = GameControl.control.BestQuicksilverTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestQuicksilverTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Quicksilver Maze";
	case "AmericanWay":
		bestRecord = GameControl.control.BestAmericanWayTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestAmericanWayTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "American Way";

		//QA
	case "QARadioTubeTrick":
		// QA scene variants read and write the same stored bests, and return the same names, as
		// their main scenes.
		bestRecord = GameControl.control.BestRadioTubeTrickTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestRadioTubeTrickTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Radio Tube Trick";
	case "QAPinURingit":
		bestRecord = GameControl.control.BestPinURingitTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestPinURingitTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Pin-U-Ringit";

	//Test scenes
	case "Test_Niagara":
		// Test scene variants likewise share the stored best and display name of the matching main
		// scene.
		bestRecord = GameControl.control.BestNiagaraTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestNiagaraTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "The Niagara Puzzle";
	case "Test_SpiderAndFly":
		bestRecord = GameControl.control.BestSpiderAndFlyTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestSpiderAndFlyTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "The Spider and The Fly";
	case "Test_SlipperySlabs":
		bestRecord = GameControl.control.BestSlipperySlabsTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestSlipperySlabsTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Slippery Slabs";
	case "Test_PigsInClover":
		bestRecord = GameControl.control.BestPigsinCloverTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestPigsinCloverTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Pigs in Clover";
	case "Test_LuckyHorseshoe":
		bestRecord = GameControl.control.BestLuckyHorseshoeTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestLuckyHorseshoeTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Lucky Horseshoe";
	case "Test_Aerorace":
		bestRecord = GameControl.control.BestAeroRaceTime;

		if (record < bestRecord)
		{
			bestRecord = record;
			GameControl.control.BestAeroRaceTime = record;
			GameControl.control.Save ();
			newRecord = true;

		}
		return "Aero Race";
		// An unknown scene changes neither the stored bests nor newRecord, so the message shows
		// this text together with whatever bestRecord already held.
		default: return "NO PUZZLE FOUND";
		}

	}
	/// <summary>
	/// Formats a non-negative number of seconds as minutes:seconds and drops any fraction; minutes
	/// are not padded, and seconds below 10 get a leading zero. Example: 125.7 gives minutes 2
	/// after two subtractions and seconds 5 with 0.7 left over, so the result is "2:05". 70 gives
	/// "1:10", and a negative value skips both loops and gives "0:00".
	/// </summary>
	string TimeConversion(float time)
	{
		string colonTime;

		float minutes = 0;
		// Counts whole minutes by repeated subtraction, so the loop runs once per minute of input.
		while (time - 60 >= 0) 
		{
			time -= 60;
			minutes++;
		}

		float seconds = 0;
		// Counts whole seconds the same way; the part below one second that remains is discarded
		// rather than rounded, so 59.9 shows as "0:59".
		while (time - 1 >= 0) 
		{
			time--;
			seconds++;
		}
		// minutes and seconds are floats holding whole numbers, so they print without a decimal
		// point.
		if (seconds >= 10) {
			colonTime = minutes + ":" + seconds;
		} else {
			colonTime = minutes + ":0" + seconds;
		}

		return colonTime;
	}
}
