using UnityEngine;

public class unlockallchar : MonoBehaviour {

	/// <summary>
	/// Set while a purchase runs; the main menu then only shows its in-progress notice.
	/// </summary>
	public static bool transactionInProgress;
}
