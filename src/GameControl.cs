/*
 * Keeps one long-lived GameControl object that holds the player's best value for each puzzle, a
 * credits flag and purchase flags for packs 2 to 9, and writes them to and reads them from a
 * records.dat file in Application.persistentDataPath. Awake makes the first instance the shared
 * static control and keeps it across scene loads, destroys any later copy, and loads saved values
 * from the file. Save copies each record and flag into a PlayerData object and serializes it with
 * BinaryFormatter. Load reverses that, through a binder that accepts only the PlayerData type.
 * Reset rewrites the records on the shared instance, saves them, then reloads them from disk.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Runtime.Serialization;

/// <summary>
/// Must sit on a GameObject in a scene for Awake to run. All state lives in the public fields; the
/// properties below are thin wrappers around those same fields.
/// </summary>
public class GameControl : MonoBehaviour
{

	/// <summary>
	/// Static, so one value is shared across all GameControl instances. The first Awake to find it
	/// null sets it, and it stays null until that Awake has run.
	/// </summary>
	public static GameControl control;

	/// <summary>
	/// Best result per puzzle, one field each. They start at 0 and stay there until Load reads a
	/// file or Reset runs. Unity serializes public fields, so values set in the inspector on a
	/// scene object can replace these defaults before Awake.
	/// </summary>
	public float bestPigsinCloverTime = 0;
	public float bestSlipperySlabsTime = 0;
	public float bestNiagaraTime = 0;
	public float bestBlackoutTime = 0;
	public float bestRainbowTime = 0;
	public float bestAeroRaceTime = 0;
	public float bestRaceForThePoleTime = 0;
	public float bestRabbitsInCornTime = 0;
	public float bestGoldenRodTime = 0;
	public float bestPussInCornerTime = 0;
	public float bestGreasedPigsTime = 0;
	public float bestCootieTime = 0;
	public float bestBeehiveTime = 0;
	public float bestHarlequinTime = 0;
	public float bestCogWheelTime = 0;
	public float bestDiscusTime = 0;
	public float bestMotoristTime = 0;
	public float bestDoubleSixTime = 0;
	public float bestSpiderAndFlyTime = 0;
	public float bestPondsnagTime = 0;
	public float bestDiversTime = 0;
	public float bestPigybakTime = 0;
	public float bestSpeechDayTime = 0;
	public float bestPinURingitTime = 0;
	public float bestLuckyHorseshoeTime = 0;
	public float bestMerryToastTime = 0;
	public float bestQueenMaryTime = 0;
	public float bestLuckySevenTime = 0;
	public float bestRadioTubeTrickTime = 0;
	public float bestFoxhuntTime = 0;
	public float bestAliceInPuzzlelandTime = 0;
	public float bestBowlingTime = 0;
	public float bestHKClownTime = 0;
	public float bestHKLadybugTime = 0;
	public float bestHKCherryTime = 0;
	public float bestHKSwirlTime = 0;
	public float bestTurnstileTime = 0;
	public float bestKeepEmRollingForVictoryTime = 0;
	public float bestCanYouFeedTheQuintupletsTime = 0;
	public float bestQuintupletsTime = 0;
	public float bestGeometricalTime = 0;
	public float bestFiveLittlePigsTime = 0;
	public float bestWhirlpoolTime = 0;
	public float bestCoveredWagonTime = 0;
	public float bestCloverTime = 0;
	public float bestJuggleTime = 0;
	public float bestDovecoteTime = 0;
	public float bestBirdTime = 0;
	public float bestOomPaulTime = 0;
	public float bestTelevisionTime = 0;
	public float bestCatAndMouseTime = 0;
	/// <summary>
	/// Unlike its neighbours this is a score rather than a time, and Reset sets it to 0 instead of
	/// 3599.999f.
	/// </summary>
	public float bestVitaminsScore = 0;
	public float bestQuicksilverTime = 0;
	public float bestAmericanWayTime = 0;
	/// <summary>
	/// Saved and loaded along with the records; Reset sets it back to false.
	/// </summary>
	public bool readCredits;
	/// <summary>
	/// Purchase flags for packs 2 through 9; there is no flag for pack 1. Reset leaves every one of
	/// them unchanged, so purchases survive a records reset.
	/// </summary>
	public bool pack2Purchased = false;
	public bool pack3Purchased = false;
	public bool pack4Purchased = false;
	public bool pack5Purchased = false;
	public bool pack6Purchased = false;
	public bool pack7Purchased = false;
	public bool pack8Purchased = false;
	public bool pack9Purchased = false;

	/// <summary>
	/// Each property below only reads or writes its backing field, with no checks. Save and Load
	/// mostly copy the fields directly, so logic added to a setter would not run when a file is
	/// loaded.
	/// </summary>
	public float BestPigsinCloverTime
	{
		get
		{
			return this.bestPigsinCloverTime;
		}
		set
		{
			this.bestPigsinCloverTime = value;
		}
	}

	public float BestSlipperySlabsTime
	{
		get
		{
			return this.bestSlipperySlabsTime;
		}
		set
		{
			this.bestSlipperySlabsTime = value;
		}
	}

	public float BestNiagaraTime
	{
		get
		{
			return this.bestNiagaraTime;
		}
		set
		{
			this.bestNiagaraTime = value;
		}
	}

	public float BestBlackoutTime
	{
		get
		{
			return this.bestBlackoutTime;
		}
		set
		{
			this.bestBlackoutTime = value;
		}
	}

	public float BestRainbowTime
	{
		get
		{
			return this.bestRainbowTime;
		}
		set
		{
			this.bestRainbowTime = value;
		}
	}

	public float BestAeroRaceTime
	{
		get
		{
			return this.bestAeroRaceTime;
		}
		set
		{
			this.bestAeroRaceTime = value;
		}
	}

	public float BestRaceForThePoleTime
	{
		get
		{
			return this.bestRaceForThePoleTime;
		}
		set
		{
			this.bestRaceForThePoleTime = value;
		}
	}

	public float BestRabbitsInCornTime
	{
		get
		{
			return this.bestRabbitsInCornTime;
		}
		set
		{
			this.bestRabbitsInCornTime = value;
		}
	}

	public float BestGoldenRodTime
	{
		get
		{
			return this.bestGoldenRodTime;
		}
		set
		{
			this.bestGoldenRodTime = value;
		}
	}

	public float BestPussInCornerTime
	{
		get
		{
			return this.bestPussInCornerTime;
		}
		set
		{
			this.bestPussInCornerTime = value;
		}
	}

	public float BestGreasedPigsTime
	{
		get
		{
			return this.bestGreasedPigsTime;
		}
		set
		{
			this.bestGreasedPigsTime = value;
		}
	}

	public float BestCootieTime
	{
		get
		{
			return this.bestCootieTime;
		}
		set
		{
			this.bestCootieTime = value;
		}
	}

	public float BestBeehiveTime
	{
		get
		{
			return this.bestBeehiveTime;
		}
		set
		{
			this.bestBeehiveTime = value;
		}
	}

	public float BestHarlequinTime
	{
		get
		{
			return this.bestHarlequinTime;
		}
		set
		{
			this.bestHarlequinTime = value;
		}
	}

	public float BestCogWheelTime
	{
		get
		{
			return this.bestCogWheelTime;
		}
		set
		{
			this.bestCogWheelTime = value;
		}
	}

	public float BestDiscusTime
	{
		get
		{
			return this.bestDiscusTime;
		}
		set
		{
			this.bestDiscusTime = value;
		}
	}

	public float BestMotoristTime
	{
		get
		{
			return this.bestMotoristTime;
		}
		set
		{
			this.bestMotoristTime = value;
		}
	}

	public float BestDoubleSixTime
	{
		get
		{
			return this.bestDoubleSixTime;
		}
		set
		{
			this.bestDoubleSixTime = value;
		}
	}

	public float BestSpiderAndFlyTime
	{
		get
		{
			return this.bestSpiderAndFlyTime;
		}
		set
		{
			this.bestSpiderAndFlyTime = value;
		}
	}

	public float BestPondsnagTime
	{
		get
		{
			return this.bestPondsnagTime;
		}
		set
		{
			this.bestPondsnagTime = value;
		}
	}

	public float BestDiversTime
	{
		get
		{
			return this.bestDiversTime;
		}
		set
		{
			this.bestDiversTime = value;
		}
	}

	public float BestPigybakTime
	{
		get
		{
			return this.bestPigybakTime;
		}
		set
		{
			this.bestPigybakTime = value;
		}
	}

	public float BestSpeechDayTime
	{
		get
		{
			return this.bestSpeechDayTime;
		}
		set
		{
			this.bestSpeechDayTime = value;
		}
	}

	public float BestPinURingitTime
	{
		get
		{
			return this.bestPinURingitTime;
		}
		set
		{
			this.bestPinURingitTime = value;
		}
	}

	public float BestLuckyHorseshoeTime
	{
		get
		{
			return this.bestLuckyHorseshoeTime;
		}
		set
		{
			this.bestLuckyHorseshoeTime = value;
		}
	}

	public float BestMerryToastTime
	{
		get
		{
			return this.bestMerryToastTime;
		}
		set
		{
			this.bestMerryToastTime = value;
		}
	}

	public float BestQueenMaryTime
	{
		get
		{
			return this.bestQueenMaryTime;
		}
		set
		{
			this.bestQueenMaryTime = value;
		}
	}

	public float BestLuckySevenTime
	{
		get
		{
			return this.bestLuckySevenTime;
		}
		set
		{
			this.bestLuckySevenTime = value;
		}
	}

	public float BestRadioTubeTrickTime
	{
		get
		{
			return this.bestRadioTubeTrickTime;
		}
		set
		{
			this.bestRadioTubeTrickTime = value;
		}
	}

	public float BestFoxhuntTime
	{
		get
		{
			return this.bestFoxhuntTime;
		}
		set
		{
			this.bestFoxhuntTime = value;
		}
	}

	public float BestAliceInPuzzlelandTime
	{
		get
		{
			return this.bestAliceInPuzzlelandTime;
		}
		set
		{
			this.bestAliceInPuzzlelandTime = value;
		}
	}

	public float BestBowlingTime
	{
		get
		{
			return this.bestBowlingTime;
		}
		set
		{
			this.bestBowlingTime = value;
		}
	}

	public float BestHKClownTime
	{
		get
		{
			return this.bestHKClownTime;
		}
		set
		{
			this.bestHKClownTime = value;
		}
	}

	public float BestHKLadybugTime
	{
		get
		{
			return this.bestHKLadybugTime;
		}
		set
		{
			this.bestHKLadybugTime = value;
		}
	}

	public float BestHKCherryTime
	{
		get
		{
			return this.bestHKCherryTime;
		}
		set
		{
			this.bestHKCherryTime = value;
		}
	}

	public float BestHKSwirlTime
	{
		get
		{
			return this.bestHKSwirlTime;
		}
		set
		{
			this.bestHKSwirlTime = value;
		}
	}

	public float BestTurnstileTime
	{
		get
		{
			return this.bestTurnstileTime;
		}
		set
		{
			this.bestTurnstileTime = value;
		}
	}

	public float BestKeepEmRollingForVictoryTime
	{
		get
		{
			return this.bestKeepEmRollingForVictoryTime;
		}
		set
		{
			this.bestKeepEmRollingForVictoryTime = value;
		}
	}

	public float BestCanYouFeedTheQuintupletsTime
	{
		get
		{
			return this.bestCanYouFeedTheQuintupletsTime;
		}
		set
		{
			this.bestCanYouFeedTheQuintupletsTime = value;
		}
	}

	public float BestQuintupletsTime
	{
		get
		{
			return this.bestQuintupletsTime;
		}
		set
		{
			this.bestQuintupletsTime = value;
		}
	}

	public float BestGeometricalTime
	{
		get
		{
			return this.bestGeometricalTime;
		}
		set
		{
			this.bestGeometricalTime = value;
		}
	}

	public float BestFiveLittlePigsTime
	{
		get
		{
			return this.bestFiveLittlePigsTime;
		}
		set
		{
			this.bestFiveLittlePigsTime = value;
		}
	}

	public float BestWhirlpoolTime
	{
		get
		{
			return this.bestWhirlpoolTime;
		}
		set
		{
			this.bestWhirlpoolTime = value;
		}
	}

	public float BestCoveredWagonTime
	{
		get
		{
			return this.bestCoveredWagonTime;
		}
		set
		{
			this.bestCoveredWagonTime = value;
		}
	}

	public float BestCloverTime
	{
		get
		{
			return this.bestCloverTime;
		}
		set
		{
			this.bestCloverTime = value;
		}
	}

	public float BestJuggleTime
	{
		get
		{
			return this.bestJuggleTime;
		}
		set
		{
			this.bestJuggleTime = value;
		}
	}

	public float BestDovecoteTime
	{
		get
		{
			return this.bestDovecoteTime;
		}
		set
		{
			this.bestDovecoteTime = value;
		}
	}

	public float BestBirdTime
	{
		get
		{
			return this.bestBirdTime;
		}
		set
		{
			this.bestBirdTime = value;
		}
	}

	public float BestOomPaulTime
	{
		get
		{
			return this.bestOomPaulTime;
		}
		set
		{
			this.bestOomPaulTime = value;
		}
	}

	public float BestTelevisionTime
	{
		get
		{
			return this.bestTelevisionTime;
		}
		set
		{
			this.bestTelevisionTime = value;
		}
	}

	public float BestCatAndMouseTime
	{
		get
		{
			return this.bestCatAndMouseTime;
		}
		set
		{
			this.bestCatAndMouseTime = value;
		}
	}

	public float BestVitaminsScore
	{
		get
		{
			return this.bestVitaminsScore;
		}
		set
		{
			this.bestVitaminsScore = value;
		}
	}

	public float BestQuicksilverTime
	{
		get
		{
			return this.bestQuicksilverTime;
		}
		set
		{
			this.bestQuicksilverTime = value;
		}
	}

	public float BestAmericanWayTime
	{
		get
		{
			return this.bestAmericanWayTime;
		}
		set
		{
			this.bestAmericanWayTime = value;
		}
	}

	public bool ReadCredits
	{
		get
		{
			return this.readCredits;
		}
		set
		{
			this.readCredits = value;
		}
	}

	public bool Pack2Purchased
	{
		get
		{
			return this.pack2Purchased;
		}
		set
		{
			this.pack2Purchased = value;
		}
	}
	
	public bool Pack3Purchased
	{
		get
		{
			return this.pack3Purchased;
		}
		set
		{
			this.pack3Purchased = value;
		}
	}
	
	public bool Pack4Purchased
	{
		get
		{
			return this.pack4Purchased;
		}
		set
		{
			this.pack4Purchased = value;
		}
	}
	
	public bool Pack5Purchased
	{
		get
		{
			return this.pack5Purchased;
		}
		set
		{
			this.pack5Purchased = value;
		}
	}
	
	public bool Pack6Purchased
	{
		get
		{
			return this.pack6Purchased;
		}
		set
		{
			this.pack6Purchased = value;
		}
	}
	
	public bool Pack7Purchased
	{
		get
		{
			return this.pack7Purchased;
		}
		set
		{
			this.pack7Purchased = value;
		}
	}

	public bool Pack8Purchased
	{
		get
		{
			return this.pack8Purchased;
		}
		set
		{
			this.pack8Purchased = value;
		}
	}
	
	public bool Pack9Purchased
	{
		get
		{
			return this.pack9Purchased;
		}
		set
		{
			this.pack9Purchased = value;
		}
	}

	/// <summary>
	/// Runs on each GameControl object when it is created, including copies placed in later scenes.
	/// </summary>
	void Awake ()
	{
		// Applied every time any copy wakes, including a duplicate that is about to be destroyed.
		Application.targetFrameRate = 60;
		// For example, scene A loads copy 1: control is null, so copy 1 is kept and becomes
		// control. Scene B then loads copy 2: control is copy 1, so copy 1 reloads from disk and
		// copy 2 is destroyed.
		if (control == null) {
			DontDestroyOnLoad (gameObject);
			control = this;
		} else if (control != this) {
			// Refreshes the surviving instance from the file before the duplicate goes away.
			control.Load ();
			// Unity defers Destroy until the end of the frame, so execution continues to the Load
			// below on this duplicate as well.
			Destroy (gameObject);
		}
		
		// Reached from both branches, and also when control already equals this. With no records
		// file present, the fields keep their current values.
		Load ();
	}

	/// <summary>
	/// Overwrites the whole records file with a snapshot of the fields of the instance it is called
	/// on, which need not be control.
	/// </summary>
	public void Save ()
	{
		BinaryFormatter bf = new BinaryFormatter ();
		// File.Create truncates an existing file, so the old records are replaced rather than
		// merged.
		FileStream file = File.Create (Application.persistentDataPath + "/records.dat");
		// This object's type name is written to disk. It must match what PlayerDataBinder accepts,
		// or Load will reject the file.
		PlayerData data = new PlayerData ();
		data.BestPigsinCloverTime = this.bestPigsinCloverTime;
		data.BestSlipperySlabsTime = this.bestSlipperySlabsTime;
		data.BestNiagaraTime = this.bestNiagaraTime;
		data.BestBlackoutTime = this.bestBlackoutTime;
		data.BestRainbowTime = this.bestRainbowTime;
		data.BestAeroRaceTime = this.bestAeroRaceTime;
		data.BestRaceForThePoleTime = this.bestRaceForThePoleTime;
		data.BestRabbitsInCornTime = this.bestRabbitsInCornTime;
		data.BestGoldenRodTime = this.bestGoldenRodTime;
		data.BestPussInCornerTime = this.bestPussInCornerTime;
		data.BestGreasedPigsTime = this.bestGreasedPigsTime;
		data.BestCootieTime = this.bestCootieTime;
		data.BestBeehiveTime = this.bestBeehiveTime;
		data.BestHarlequinTime = this.bestHarlequinTime;
		data.BestCogWheelTime = this.bestCogWheelTime;
		data.BestDiscusTime = this.bestDiscusTime;
		data.BestMotoristTime = this.bestMotoristTime;
		data.BestDoubleSixTime = this.bestDoubleSixTime;
		data.BestSpiderAndFlyTime = this.bestSpiderAndFlyTime;
		data.BestPondsnagTime = this.bestPondsnagTime;
		data.BestDiversTime = this.bestDiversTime;
		data.BestPigybakTime = this.bestPigybakTime;
		data.BestSpeechDayTime = this.bestSpeechDayTime;
		data.BestPinURingitTime = this.bestPinURingitTime;
		data.BestLuckyHorseshoeTime = this.bestLuckyHorseshoeTime;
		data.BestMerryToastTime = this.bestMerryToastTime;
		data.BestQueenMaryTime = this.bestQueenMaryTime;
		data.BestLuckySevenTime = this.bestLuckySevenTime;
		data.BestRadioTubeTrickTime = this.bestRadioTubeTrickTime;
		data.BestFoxhuntTime = this.bestFoxhuntTime;
		data.BestAliceInPuzzlelandTime = this.bestAliceInPuzzlelandTime;
		data.BestBowlingTime = this.bestBowlingTime;
		data.BestHKClownTime = this.bestHKClownTime;
		data.BestHKLadybugTime = this.bestHKLadybugTime;
		data.BestHKCherryTime = this.bestHKCherryTime;
		data.BestHKSwirlTime = this.bestHKSwirlTime;
		data.BestTurnstileTime = this.bestTurnstileTime;
		data.BestKeepEmRollingForVictoryTime = this.bestKeepEmRollingForVictoryTime;
		data.BestCanYouFeedTheQuintupletsTime = this.bestCanYouFeedTheQuintupletsTime;
		data.BestQuintupletsTime = this.bestQuintupletsTime;
		data.BestGeometricalTime = this.bestGeometricalTime;
		data.BestFiveLittlePigsTime = this.bestFiveLittlePigsTime;
		data.BestWhirlpoolTime = this.bestWhirlpoolTime;
		data.BestCoveredWagonTime = this.bestCoveredWagonTime;
		data.BestCloverTime = this.bestCloverTime;
		data.BestJuggleTime = this.bestJuggleTime;
		data.BestDovecoteTime = this.bestDovecoteTime;
		data.BestBirdTime = this.bestBirdTime;
		data.BestOomPaulTime = this.bestOomPaulTime;
		data.BestTelevisionTime = this.bestTelevisionTime;
		data.BestCatAndMouseTime = this.bestCatAndMouseTime;
		data.BestVitaminsScore = this.bestVitaminsScore;
		data.BestQuicksilverTime = this.bestQuicksilverTime;
		data.BestAmericanWayTime = this.bestAmericanWayTime;
		data.ReadCredits = this.readCredits;
		data.Pack2Purchased = this.pack2Purchased;
		data.Pack3Purchased = this.pack3Purchased;
		// Pack4 to Pack9 are read through their getters, which return the same fields, so the
		// saved values are identical either way.
		data.Pack4Purchased = this.Pack4Purchased;
		data.Pack5Purchased = this.Pack5Purchased;
		data.Pack6Purchased = this.Pack6Purchased;
		data.Pack7Purchased = this.Pack7Purchased;
		data.Pack8Purchased = this.Pack8Purchased;
		data.Pack9Purchased = this.Pack9Purchased;


		// BinaryFormatter writes the type name along with the values, and PlayerDataBinder checks
		// that name when the file is read back.
		bf.Serialize (file, data);
		file.Close ();
	}

	/// <summary>
	/// Replaces every record and flag on this instance with the saved values. It does nothing if no
	/// file exists, so a first launch keeps the field defaults.
	/// </summary>
	public void Load ()
	{
		if (File.Exists (Application.persistentDataPath + "/records.dat")) {
			BinaryFormatter bf = new BinaryFormatter ();
			// With this binder set, only the PlayerData type name resolves. Any other type named
			// in the stream makes Deserialize throw SerializationException.
			bf.Binder = new PlayerDataBinder ();
			FileStream file = File.Open (Application.persistentDataPath + "/records.dat", FileMode.Open);

			// Exceptions from a damaged or foreign file are not caught here, so they reach the
			// caller, such as Awake.
			PlayerData data = (PlayerData)bf.Deserialize (file);

			// The stream is closed before the copying starts, since everything needed is already
			// held in data.
			file.Close ();
			// Copied field by field, so any field left out of this list keeps its in-memory value
			// after loading.
			this.bestPigsinCloverTime = data.BestPigsinCloverTime;
			this.bestSlipperySlabsTime = data.BestSlipperySlabsTime;
			this.bestNiagaraTime = data.BestNiagaraTime;
			this.bestBlackoutTime = data.BestBlackoutTime;
			this.bestRainbowTime = data.BestRainbowTime;
			this.bestAeroRaceTime = data.BestAeroRaceTime;
			this.bestRaceForThePoleTime = data.BestRaceForThePoleTime;
			this.bestRabbitsInCornTime = data.BestRabbitsInCornTime;
			this.bestGoldenRodTime = data.BestGoldenRodTime;
			this.bestPussInCornerTime = data.BestPussInCornerTime;
			this.bestGreasedPigsTime = data.BestGreasedPigsTime;
			this.bestCootieTime = data.BestCootieTime;
			this.bestBeehiveTime = data.BestBeehiveTime;
			this.bestHarlequinTime = data.BestHarlequinTime;
			this.bestCogWheelTime = data.BestCogWheelTime;
			this.bestDiscusTime = data.BestDiscusTime;
			this.bestMotoristTime = data.BestMotoristTime;
			this.bestDoubleSixTime = data.BestDoubleSixTime;
			this.bestSpiderAndFlyTime = data.BestSpiderAndFlyTime;
			this.bestPondsnagTime = data.BestPondsnagTime;
			this.bestDiversTime = data.BestDiversTime;
			this.bestPigybakTime = data.BestPigybakTime;
			this.bestSpeechDayTime = data.BestSpeechDayTime;
			this.bestPinURingitTime = data.BestPinURingitTime;
			this.bestLuckyHorseshoeTime = data.BestLuckyHorseshoeTime;
			this.bestMerryToastTime = data.BestMerryToastTime;
			this.bestQueenMaryTime = data.BestQueenMaryTime;
			this.bestLuckySevenTime = data.BestLuckySevenTime;
			this.bestRadioTubeTrickTime = data.BestRadioTubeTrickTime;
			this.bestFoxhuntTime = data.BestFoxhuntTime;
			this.bestAliceInPuzzlelandTime = data.BestAliceInPuzzlelandTime;
			this.bestBowlingTime = data.BestBowlingTime;
			this.bestHKClownTime = data.BestHKClownTime;
			this.bestHKLadybugTime = data.BestHKLadybugTime;
			this.bestHKCherryTime = data.BestHKCherryTime;
			this.bestHKSwirlTime = data.BestHKSwirlTime;
			this.bestTurnstileTime = data.BestTurnstileTime;
			this.bestKeepEmRollingForVictoryTime = data.BestKeepEmRollingForVictoryTime;
			this.bestCanYouFeedTheQuintupletsTime = data.BestCanYouFeedTheQuintupletsTime;
			this.bestQuintupletsTime = data.BestQuintupletsTime;
			this.bestGeometricalTime = data.BestGeometricalTime;
			this.bestFiveLittlePigsTime = data.BestFiveLittlePigsTime;
			this.bestWhirlpoolTime = data.BestWhirlpoolTime;
			this.bestCoveredWagonTime = data.BestCoveredWagonTime;
			this.bestCloverTime = data.BestCloverTime;
			this.bestJuggleTime = data.BestJuggleTime;
			this.bestDovecoteTime = data.BestDovecoteTime;
			this.bestBirdTime = data.BestBirdTime;
			this.bestOomPaulTime = data.BestOomPaulTime;
			this.bestTelevisionTime = data.BestTelevisionTime;
			this.bestCatAndMouseTime = data.BestCatAndMouseTime;
			this.bestVitaminsScore = data.BestVitaminsScore;
			this.bestQuicksilverTime = data.BestQuicksilverTime;
			this.bestAmericanWayTime = data.BestAmericanWayTime;
			this.readCredits = data.ReadCredits;
			// Purchase flags are read from the file as well, so the Load at the end of Reset
			// brings back whatever packs were saved.
			this.pack2Purchased = data.Pack2Purchased;
			this.pack3Purchased = data.Pack3Purchased;
			this.pack4Purchased = data.Pack4Purchased;
			this.pack5Purchased = data.Pack5Purchased;
			this.pack6Purchased = data.Pack6Purchased;
			this.pack7Purchased = data.Pack7Purchased;
			this.pack8Purchased = data.Pack8Purchased;
			this.pack9Purchased = data.Pack9Purchased;
		}
	}

	/// <summary>
	/// Works on the static control rather than on this, so it needs control to be set by an earlier
	/// Awake. It writes 3599.999f to every time, 0 to the vitamins score and false to readCredits,
	/// leaves the pack flags alone, then saves and reloads so the instance matches the file.
	/// </summary>
	public void Reset ()
	{
		control.BestAeroRaceTime = 3599.999f;
		control.BestRainbowTime = 3599.999f;
		control.BestBlackoutTime = 3599.999f;
		control.BestNiagaraTime = 3599.999f;
		control.BestSlipperySlabsTime = 3599.999f;
		control.BestPigsinCloverTime = 3599.999f;
		control.BestRaceForThePoleTime = 3599.999f;
		control.BestRabbitsInCornTime = 3599.999f;
		control.BestGoldenRodTime = 3599.999f;
		control.BestPussInCornerTime = 3599.999f;
		control.BestGreasedPigsTime = 3599.999f;
		control.BestCootieTime = 3599.999f;
		control.BestBeehiveTime = 3599.999f;
		control.BestHarlequinTime = 3599.999f;
		control.BestCogWheelTime = 3599.999f;
		control.BestDiscusTime = 3599.999f;
		control.BestMotoristTime = 3599.999f;
		control.BestDoubleSixTime = 3599.999f;
		control.BestSpiderAndFlyTime = 3599.999f;
		control.BestPondsnagTime = 3599.999f;
		control.BestDiversTime = 3599.999f;
		control.BestPigybakTime = 3599.999f;
		control.BestSpeechDayTime = 3599.999f;
		control.BestPinURingitTime = 3599.999f;
		control.BestLuckyHorseshoeTime = 3599.999f;
		control.BestMerryToastTime = 3599.999f;
		control.BestQueenMaryTime = 3599.999f;
		control.BestLuckySevenTime = 3599.999f;
		control.BestRadioTubeTrickTime = 3599.999f;
		control.BestFoxhuntTime = 3599.999f;
		control.BestAliceInPuzzlelandTime = 3599.999f;
		control.BestBowlingTime = 3599.999f;
		// Writes the field directly instead of going through BestHKClownTime. That property sets
		// only this same field, so the result is the same.
		control.bestHKClownTime = 3599.999f;
		control.BestHKLadybugTime = 3599.999f;
		control.BestHKCherryTime = 3599.999f;
		control.BestHKSwirlTime = 3599.999f;
		control.BestTurnstileTime = 3599.999f;
		control.BestKeepEmRollingForVictoryTime = 3599.999f;
		control.BestCanYouFeedTheQuintupletsTime = 3599.999f;
		control.BestQuintupletsTime = 3599.999f;
		control.BestGeometricalTime = 3599.999f;
		control.BestFiveLittlePigsTime = 3599.999f;
		control.BestWhirlpoolTime = 3599.999f;
		control.BestCoveredWagonTime = 3599.999f;
		control.BestCloverTime = 3599.999f;
		control.BestJuggleTime = 3599.999f;
		control.BestDovecoteTime = 3599.999f;
		control.BestBirdTime = 3599.999f;
		control.BestOomPaulTime = 3599.999f;
		control.BestTelevisionTime = 3599.999f;
		control.BestCatAndMouseTime = 3599.999f;
		// The only record reset to 0; it is stored as a score, not a time.
		control.BestVitaminsScore = 0f;
		control.BestQuicksilverTime = 3599.999f;
		control.BestAmericanWayTime = 3599.999f;
		control.readCredits = false;
		// Save must come before Load. In the reverse order, Load would read the old file back and
		// undo the reset.
		control.Save ();
		control.Load ();
	}

	/// <summary>
	/// Limits what the records file may deserialize into; Load is the only place it is attached.
	/// </summary>
	private sealed class PlayerDataBinder : SerializationBinder
	{
		/// <summary>
		/// BinaryFormatter calls this to resolve type names from the stream. The assembly name is
		/// ignored and only the full type name is compared. For example, a stream naming PlayerData
		/// maps to typeof(PlayerData), while any other name throws, with that name in the message.
		/// </summary>
		public override Type BindToType (string assemblyName, string typeName)
		{
			if (typeName == typeof(PlayerData).FullName) {
				return typeof(PlayerData);
			}
			throw new SerializationException ("Unexpected type in records file: " + typeName);
		}
	}

}
