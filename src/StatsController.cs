using UnityEngine;

/// <summary>
/// The run's figures, which the runner raises, and what outlives a run, kept in PlayerPrefs.
/// </summary>
public class StatsController : MonoBehaviour {

	private const string HighestScoreKey = "HighestScore";
	private const string TotalBottlesKey = "TotalBottles";
	private const string TotalAlphabetsKey = "TotalAlphabets";
	private const string ProVersionKey = "IsGameUpgradedToProVersion";

	public static StatsController Instance { get; private set; }

	public int Score { get; set; }
	public int Multiplier { get; set; }
	public int BottlesCount { get; set; }

	public int HighestScore {
		get { return PlayerPrefs.GetInt(HighestScoreKey); }
	}

	public int TotalBottles {
		get { return PlayerPrefs.GetInt(TotalBottlesKey); }
	}

	public int totalalphabets {
		get { return PlayerPrefs.GetInt(TotalAlphabetsKey); }
	}

	public bool IsGameUpgradedToProVersion {
		get { return PlayerPrefs.GetInt(ProVersionKey) == 1; }
	}

	void Awake() {
		Instance = this;
	}

	public void SetGameUpgradedToProVersion() {
		PlayerPrefs.SetInt(ProVersionKey, 1);
	}

	public void BuyBottleOnStore(int bottles) {
		PlayerPrefs.SetInt(TotalBottlesKey, TotalBottles + bottles);
	}

	/// <summary>
	/// Takes the coins only when there are enough, and says whether it did.
	/// </summary>
	public static bool TakeBottleLikeGameCoins(int bottles) {
		if (Instance.TotalBottles < bottles) {
			return false;
		}
		PlayerPrefs.SetInt(TotalBottlesKey, Instance.TotalBottles - bottles);
		return true;
	}

	public void ResetCurrentGameStats() {
		Score = 0;
		Multiplier = 1;
		BottlesCount = 0;
	}

	/// <summary>
	/// Keeps the best score and adds the run's coins and letters to the totals.
	/// </summary>
	public void ReportGameOver() {
		if (Score > HighestScore) {
			PlayerPrefs.SetInt(HighestScoreKey, Score);
		}
		BuyBottleOnStore(BottlesCount);
		PlayerPrefs.SetInt(TotalAlphabetsKey, totalalphabets + textvalue.instance.alphabetcollected);
	}
}
