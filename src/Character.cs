using UnityEngine;

/// <summary>
/// On the player model tagged "MainPlayer".
/// </summary>
public class Character : MonoBehaviour {

	public void GameOver() {
		PersonController.stopped = true;
	}
}
