using UnityEngine;

/// <summary>
/// The running person: its lanes, altitudes, cameras and run state. Its movement is not in this
/// project.
/// </summary>
public class PersonController : MonoBehaviour {

	public enum ViewType {FirstPerson, ThirdPerson}
	public enum PlayerVehicle {None, TheFatDragon, HoverBoard, StolenCape, UFOFromPluto, Blue, carlos}

	public static PersonController Instance { get; private set; }
	public static bool stopped;
	public static bool triggerOnce;
	public static ViewType PersonView;
	public static PlayerVehicle Vehicle;

	public float forwardMinMovingSpeed;
	public float stripeWidth;
	public float movingUpAltitude;
	public float movingDownAltitude;
	public Camera personCamera;
	public Camera followingCamera;
	public Transform Character;
	public Transform Person;

	public float ForwardMovingSpeed { get; set; }
	public bool IsWormHole { get; set; }
	public bool IsFlyMode { get; set; }
	public Vector3 StationaryPosition { get; set; }
	public float Alcohol { get; set; }
	public bool AlcoConsumptionZero { get; set; }

	void Awake() {
		Instance = this;
	}

	/// <summary>
	/// Puts the run state back for a new run, with the store's vehicle when it is bought.
	/// </summary>
	public void Restart() {
		stopped = false;
		ForwardMovingSpeed = forwardMinMovingSpeed;
		IsWormHole = false;
		IsFlyMode = false;
		StationaryPosition = Person.position;
		Alcohol = 0;
		AlcoConsumptionZero = false;
		PlayerVehicle vehicle = (PlayerVehicle)PlayerPrefs.GetInt(StoreMenuController.PlayerVehicleKey);
		Vehicle = StoreMenuController.IsVehicleBought(vehicle) ? vehicle : PlayerVehicle.None;
	}

	/// <summary>
	/// Touching an obstacle ends the run, once a run.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if (!triggerOnce && Obstacle.IsObstacleRecursively(other.gameObject)) {
			triggerOnce = true;
			GameController.Instance.GameOver();
		}
	}
}
