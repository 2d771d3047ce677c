/*
 * Holds a player's saved progress as plain data: one float per puzzle for the best result, a
 * credits flag, and one flag per purchasable pack. Every field is private and is reached only
 * through a property that reads or writes it directly, with no checks, conversions or side
 * effects. Nothing in the class loads, saves or compares values, so deciding what counts as a new
 * best, and when to persist, is left to the code that fills and reads an instance.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using System;

/// <summary>
/// The attribute marks instances as serializable for .NET formatters such as BinaryFormatter, which
/// write fields rather than properties. With such a formatter, the private field names and types
/// are what gets stored, so renaming, retyping or removing a field can stop previously saved data
/// from loading back into it.
/// </summary>
[System.Serializable]
class PlayerData {
	/// <summary>
	/// Best-result fields, one per puzzle, named as they stand. A new instance starts every one at
	/// 0f, the float default, since no initializer or constructor sets them.
	/// </summary>
	private float bestPigsinCloverTime;
	private float bestSlipperySlabsTime;
	private float bestNiagaraTime;
	private float bestBlackoutTime;
	private float bestRainbowTime;
	private float bestAeroRaceTime;
	private float bestRaceForThePoleTime;
	private float bestRabbitsInCornTime;
	private float bestGoldenRodTime;
	private float bestPussInCornerTime;
	private float bestGreasedPigsTime;
	private float bestCootieTime;
	private float bestBeehiveTime;
	private float bestHarlequinTime;
	private float bestCogWheelTime;
	private float bestDiscusTime;
	private float bestMotoristTime;
	private float bestDoubleSixTime;
	private float bestSpiderAndFlyTime;
	private float bestPondsnagTime;
	private float bestDiversTime;
	private float bestPigybakTime;
	private float bestSpeechDayTime;
	private float bestPinURingitTime;
	private float bestLuckyHorseshoeTime;
	private float bestMerryToastTime;
	private float bestQueenMaryTime;
	private float bestLuckySevenTime;
	private float bestRadioTubeTrickTime;
	private float bestFoxhuntTime;
	private float bestAliceInPuzzlelandTime;
	private float bestBowlingTime;
	private float bestHKClownTime;
	private float bestHKLadybugTime;
	private float bestHKCherryTime;
	private float bestHKSwirlTime;
	private float bestTurnstileTime;
	private float bestKeepEmRollingForVictoryTime;
	private float bestCanYouFeedTheQuintupletsTime;
	private float bestQuintupletsTime;
	private float bestGeometricalTime;
	private float bestFiveLittlePigsTime;
	private float bestWhirlpoolTime;
	private float bestCoveredWagonTime;
	private float bestCloverTime;
	private float bestJuggleTime;
	private float bestDovecoteTime;
	private float bestBirdTime;
	private float bestOomPaulTime;
	private float bestTelevisionTime;
	private float bestCatAndMouseTime;
	/// <summary>
	/// The only field here named Score rather than Time, though it is stored as a float like the
	/// others; nothing in this class treats it differently.
	/// </summary>
	private float bestVitaminsScore;
	private float bestQuicksilverTime;
	private float bestAmericanWayTime;

	/// <summary>
	/// Boolean state fields start at false in a new instance; readCredits sits apart from the pack
	/// flags and is reached only through ReadCredits.
	/// </summary>
	private bool readCredits;
	/// <summary>
	/// One flag per pack, numbered 2 through 9 with no pack 1. Each is independent storage: setting
	/// one never changes another.
	/// </summary>
	private bool pack2Purchased;
	private bool pack3Purchased;
	private bool pack4Purchased;
	private bool pack5Purchased;
	private bool pack6Purchased;
	private bool pack7Purchased;
	private bool pack8Purchased;
	private bool pack9Purchased;

	/// <summary>
	/// Every property below follows this shape: the getter returns the backing field and the setter
	/// overwrites it, so reading or writing a property is the same as touching the field.
	/// </summary>
	public float BestPigsinCloverTime {
		// Returns 0f until something is assigned, so a caller cannot tell an unrecorded puzzle
		// from a stored 0 by this value alone.
		get {
			return bestPigsinCloverTime;
		}
		// Overwrites unconditionally, so assigning a slower time replaces a faster one; any
		// best-time comparison has to happen before the assignment. Negative, infinite and NaN
		// values are accepted as well.
		set {
			bestPigsinCloverTime = value;
		}
	}
	public float BestSlipperySlabsTime {
		get {
			return bestSlipperySlabsTime;
		}
		set {
			bestSlipperySlabsTime = value;
		}
	}
	public float BestNiagaraTime {
		get {
			return bestNiagaraTime;
		}
		set {
			bestNiagaraTime = value;
		}
	}
	public float BestBlackoutTime {
		get {
			return bestBlackoutTime;
		}
		set {
			bestBlackoutTime = value;
		}
	}
	public float BestRainbowTime {
		get {
			return bestRainbowTime;
		}
		set {
			bestRainbowTime = value;
		}
	}
	public float BestAeroRaceTime {
		get {
			return bestAeroRaceTime;
		}
		set {
			bestAeroRaceTime = value;
		}
	}
	public float BestRaceForThePoleTime {
		get {
			return bestRaceForThePoleTime;
		}
		set {
			bestRaceForThePoleTime = value;
		}
	}
	public float BestRabbitsInCornTime {
		get {
			return bestRabbitsInCornTime;
		}
		set {
			bestRabbitsInCornTime = value;
		}
	}
	public float BestGoldenRodTime {
		get {
			return bestGoldenRodTime;
		}
		set {
			bestGoldenRodTime = value;
		}
	}
	public float BestPussInCornerTime {
		get {
			return bestPussInCornerTime;
		}
		set {
			bestPussInCornerTime = value;
		}
	}
	public float BestGreasedPigsTime {
		get {
			return bestGreasedPigsTime;
		}
		set {
			bestGreasedPigsTime = value;
		}
	}
	public float BestCootieTime {
		get {
			return bestCootieTime;
		}
		set {
			bestCootieTime = value;
		}
	}
	public float BestBeehiveTime {
		get {
			return bestBeehiveTime;
		}
		set {
			bestBeehiveTime = value;
		}
	}
	public float BestHarlequinTime {
		get {
			return bestHarlequinTime;
		}
		set {
			bestHarlequinTime = value;
		}
	}
	public float BestCogWheelTime {
		get {
			return bestCogWheelTime;
		}
		set {
			bestCogWheelTime = value;
		}
	}
	public float BestDiscusTime {
		get {
			return bestDiscusTime;
		}
		set {
			bestDiscusTime = value;
		}
	}
	public float BestMotoristTime {
		get {
			return bestMotoristTime;
		}
		set {
			bestMotoristTime = value;
		}
	}
	public float BestDoubleSixTime {
		get {
			return bestDoubleSixTime;
		}
		set {
			bestDoubleSixTime = value;
		}
	}
	public float BestSpiderAndFlyTime {
		get {
			return bestSpiderAndFlyTime;
		}
		set {
			bestSpiderAndFlyTime = value;
		}
	}
	public float BestPondsnagTime {
		get {
			return bestPondsnagTime;
		}
		set {
			bestPondsnagTime = value;
		}
	}
	public float BestDiversTime {
		get {
			return bestDiversTime;
		}
		set {
			bestDiversTime = value;
		}
	}
	public float BestPigybakTime {
		get {
			return bestPigybakTime;
		}
		set {
			bestPigybakTime = value;
		}
	}
	public float BestSpeechDayTime {
		get {
			return bestSpeechDayTime;
		}
		set {
			bestSpeechDayTime = value;
		}
	}
	public float BestPinURingitTime {
		get {
			return bestPinURingitTime;
		}
		set {
			bestPinURingitTime = value;
		}
	}
	public float BestLuckyHorseshoeTime {
		get {
			return bestLuckyHorseshoeTime;
		}
		set {
			bestLuckyHorseshoeTime = value;
		}
	}
	public float BestMerryToastTime {
		get {
			return bestMerryToastTime;
		}
		set {
			bestMerryToastTime = value;
		}
	}
	public float BestQueenMaryTime {
		get {
			return bestQueenMaryTime;
		}
		set {
			bestQueenMaryTime = value;
		}
	}
	public float BestLuckySevenTime {
		get {
			return bestLuckySevenTime;
		}
		set {
			bestLuckySevenTime = value;
		}
	}
	public float BestRadioTubeTrickTime {
		get {
			return bestRadioTubeTrickTime;
		}
		set {
			bestRadioTubeTrickTime = value;
		}
	}
	public float BestFoxhuntTime {
		get {
			return bestFoxhuntTime;
		}
		set {
			bestFoxhuntTime = value;
		}
	}
	public float BestAliceInPuzzlelandTime {
		get {
			return bestAliceInPuzzlelandTime;
		}
		set {
			bestAliceInPuzzlelandTime = value;
		}
	}
	public float BestBowlingTime {
		get {
			return bestBowlingTime;
		}
		set {
			bestBowlingTime = value;
		}
	}
	public float BestHKClownTime {
		get {
			return bestHKClownTime;
		}
		set {
			bestHKClownTime = value;
		}
	}
	public float BestHKLadybugTime {
		get {
			return bestHKLadybugTime;
		}
		set {
			bestHKLadybugTime = value;
		}
	}
	public float BestHKCherryTime {
		get {
			return bestHKCherryTime;
		}
		set {
			bestHKCherryTime = value;
		}
	}
	public float BestHKSwirlTime {
		get {
			return bestHKSwirlTime;
		}
		set {
			bestHKSwirlTime = value;
		}
	}
	public float BestTurnstileTime {
		get {
			return bestTurnstileTime;
		}
		set {
			bestTurnstileTime = value;
		}
	}
	public float BestKeepEmRollingForVictoryTime {
		get {
			return bestKeepEmRollingForVictoryTime;
		}
		set {
			bestKeepEmRollingForVictoryTime = value;
		}
	}
	public float BestCanYouFeedTheQuintupletsTime {
		get {
			return bestCanYouFeedTheQuintupletsTime;
		}
		set {
			bestCanYouFeedTheQuintupletsTime = value;
		}
	}
	public float BestQuintupletsTime {
		get {
			return bestQuintupletsTime;
		}
		set {
			bestQuintupletsTime = value;
		}
	}
	public float BestGeometricalTime {
		get {
			return bestGeometricalTime;
		}
		set {
			bestGeometricalTime = value;
		}
	}
	public float BestFiveLittlePigsTime {
		get {
			return bestFiveLittlePigsTime;
		}
		set {
			bestFiveLittlePigsTime = value;
		}
	}
	public float BestWhirlpoolTime {
		get {
			return bestWhirlpoolTime;
		}
		set {
			bestWhirlpoolTime = value;
		}
	}
	public float BestCoveredWagonTime {
		get {
			return bestCoveredWagonTime;
		}
		set {
			bestCoveredWagonTime = value;
		}
	}
	public float BestCloverTime {
		get {
			return bestCloverTime;
		}
		set {
			bestCloverTime = value;
		}
	}
	public float BestJuggleTime {
		get {
			return bestJuggleTime;
		}
		set {
			bestJuggleTime = value;
		}
	}
	public float BestDovecoteTime {
		get {
			return bestDovecoteTime;
		}
		set {
			bestDovecoteTime = value;
		}
	}
	public float BestBirdTime {
		get {
			return bestBirdTime;
		}
		set {
			bestBirdTime = value;
		}
	}
	public float BestOomPaulTime {
		get {
			return bestOomPaulTime;
		}
		set {
			bestOomPaulTime = value;
		}
	}
	public float BestTelevisionTime {
		get {
			return bestTelevisionTime;
		}
		set {
			bestTelevisionTime = value;
		}
	}
	public float BestCatAndMouseTime {
		get {
			return bestCatAndMouseTime;
		}
		set {
			bestCatAndMouseTime = value;
		}
	}
	/// <summary>
	/// Same pass-through as the time properties; neither a larger nor a smaller value is preferred
	/// here, so the caller decides which direction counts as best.
	/// </summary>
	public float BestVitaminsScore {
		get {
			return bestVitaminsScore;
		}
		set {
			bestVitaminsScore = value;
		}
	}
	public float BestQuicksilverTime {
		get {
			return bestQuicksilverTime;
		}
		set {
			bestQuicksilverTime = value;
		}
	}
	public float BestAmericanWayTime {
		get {
			return bestAmericanWayTime;
		}
		set {
			bestAmericanWayTime = value;
		}
	}

	/// <summary>
	/// Pass-through to readCredits, which is false until set.
	/// </summary>
	public bool ReadCredits {
		get {
			return readCredits;
		}
		set {
			readCredits = value;
		}
	}
	/// <summary>
	/// Setting this does not look at or change any other pack flag, so rules such as one pack
	/// implying others have to be applied by the caller, as IAPManager.ProcessPurchase does for
	/// GameControl's flags.
	/// </summary>
	public bool Pack2Purchased {
		get {
			return pack2Purchased;
		}
		set {
			pack2Purchased = value;
		}
	}
	public bool Pack3Purchased {
		get {
			return pack3Purchased;
		}
		set {
			pack3Purchased = value;
		}
	}
	public bool Pack4Purchased {
		get {
			return pack4Purchased;
		}
		set {
			pack4Purchased = value;
		}
	}
	public bool Pack5Purchased {
		get {
			return pack5Purchased;
		}
		set {
			pack5Purchased = value;
		}
	}
	public bool Pack6Purchased {
		get {
			return pack6Purchased;
		}
		set {
			pack6Purchased = value;
		}
	}
	/// <summary>
	/// Assigning true here leaves packs 2 to 6 untouched in this object; the pack 7 branch of
	/// IAPManager.ProcessPurchase sets each of those flags on GameControl one by one rather than
	/// relying on this property.
	/// </summary>
	public bool Pack7Purchased {
		get {
			return pack7Purchased;
		}
		set {
			pack7Purchased = value;
		}
	}
	/// <summary>
	/// Stored and exposed like the other pack flags, with the same false default.
	/// </summary>
	public bool Pack8Purchased {
		get {
			return pack8Purchased;
		}
		set {
			pack8Purchased = value;
		}
	}
    /// <summary>
    /// Last property in the class; a new persisted value needs both a private field above and a
    /// pass-through property here to be stored and reachable.
    /// </summary>
    public bool Pack9Purchased {
        get {
            return pack9Purchased;
        }
        set {
            pack9Purchased = value;
        }
    }
}
