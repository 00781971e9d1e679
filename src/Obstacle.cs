/*
 * Describes one placed track item (hazard, coin, bonus or power-up) by type, lane, height and
 * dodge rule, plus static checks that classify a GameObject by its Obstacle component's Type. Once
 * Stripe, Height and, for an aside Arc, FreeStripes are set, InitObstacle places the item in
 * parent-local space from the player's stripe width and altitudes, then runs per-type setup.
 * IndexNumber reads the parent TerrainPart's index.
 */
using UnityEngine;
using System.Collections.Generic;

public class Obstacle : MonoBehaviour {
	
	/// <summary>
	/// IsObstacleType and IsPowerUpType split these into hazards and power-ups; Alcohol, Bonus and
	/// PortalEnd fall in neither.
	/// </summary>
	public enum ObstacleType {
		Obstacle,		//Error in local build
		Arc,			//Butterfly (mid)
		Dragon,			//JadeDragon (bogus frontal)
		DragonRight,	//from Right (bogus across)
		DragonLeft,		//from Left (bogus across)
		Portal,			
		Alcohol,		//Coin
		Claw,
		Bonus,			//Diamond
		Bridge,
		WineBooster,
		GoldenStaff,
		ArcLanterns,	//Lantern			(sideway)
		DragonsFire,	//JadeDragon Fire	(bogus across)
		PortalEnd,
		ArcLeft,		//Butterfly Left	(sideway)
		ArcMiddle,		//Butterfly Middle	(aisde)
		ArcRight,		//Butterfly Right	(sideway)
	}
	
	public enum ObstaclePosition {
		OnGround,
		CharacterLevel
	}
	
	public enum ObstacleWidth {
		OneStripe,
		AllStripes
	}
	
	/// <summary>
	/// InitObstacle reads only Aside, and only for Arc.
	/// </summary>
	public enum ObstacleAvoidWay {
		Aside, 		// In OneStripe case - must go aside
		Up,			// Can avoid by up
		Down,		// Down
		UpDown,		// Can avoid by up and down
		None		// cannot avoid by moving up and down - Not in use!
	}

	public ObstacleType Type;
	public ObstaclePosition Position;
	public ObstacleWidth Width;
	public ObstacleAvoidWay AvoidWay;
	public float lenght;
	public float Frequency;
	public List<BuildingsController.Environment.EnvironmentType> environmentTypes;


	/// <summary>
	/// Multiplies the player's stripe width; the Dragon case rounds it and treats it as one of -1,
	/// 0 or 1.
	/// </summary>
	public float Stripe{get;set;}		//use property, not field, because multiple inheritance in unity fail
	/// <summary>
	/// In altitude steps: positive values scale the up altitude, others the down one.
	/// </summary>
	public float Height{get;set;}		//use property, not field, because multiple inheritance in unity fail
	/// <summary>
	/// Open lane indices; for an aside Arc the first entry picks which segment is hidden.
	/// </summary>
	public List<int> FreeStripes {get; set;}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Returns -1 when the parent has no TerrainPart; transform.parent must be set.
	/// </summary>
	public int IndexNumber {
		get {
			TerrainPart tp = transform.parent.GetComponent<TerrainPart>();
			if (tp != null) {
				return tp.IndexNumber;
			} else {
				return -1;
			}
		}
	}

	public static bool IsObstacleRecursively(GameObject gObj) {		//Go through object hierarcy to check obstacle
		return ObstacleRecursively(gObj) != null;
	}
	/// <summary>
	/// Climbs parents until an object passes IsObstacle; an object without a parent returns null
	/// without being tested.
	/// </summary>
	public static Obstacle ObstacleRecursively(GameObject gObj) {	//Get obstacle from first parent..
		if (gObj.transform.parent == null) {
			return null;
		} else {
			if (IsObstacle(gObj)) {
				return gObj.GetComponent<Obstacle>();
			} else {
				return ObstacleRecursively(gObj.transform.parent.gameObject);
			}
		}
	}

	public static bool IsObstacleType(ObstacleType type) {
		return ((type == ObstacleType.Obstacle) || (type == ObstacleType.Arc) || 
				(type == ObstacleType.ArcLeft) || (type == ObstacleType.ArcRight) || 
				(type == ObstacleType.ArcMiddle) || (type == ObstacleType.Dragon) || 
				(type == ObstacleType.DragonRight) || (type == ObstacleType.DragonLeft) ||
				(type == ObstacleType.Bridge) || (type == ObstacleType.ArcLanterns) ||
				(type == ObstacleType.DragonsFire)
				);
	}
	
	public static bool IsObstacle(GameObject gObj) {	
		Obstacle obstacle = gObj.GetComponent<Obstacle>();	
		if (obstacle == null) {
			return false;
		} else {
			return IsObstacleType(obstacle.Type);
		}
	}

	public static bool IsPowerUpType(ObstacleType type) {
		return ((type == ObstacleType.Claw) || (type == ObstacleType.Portal) || (type == ObstacleType.WineBooster) || (type == ObstacleType.GoldenStaff));
	}
	
	public static bool IsPowerUp(GameObject gObj) {
		ObstacleType type = gObj.GetComponent<Obstacle>().Type;
		return IsPowerUpType(type);
	}

	static bool IsObstacleType(GameObject gObj, ObstacleType type) {
		Obstacle obstacle = gObj.GetComponent<Obstacle>();
		if (obstacle == null) {
			return false;
		} else {
			return (obstacle.Type == type);
		}
	}

	public static bool IsAlcohol(GameObject gObj) {
		return IsObstacleType(gObj, ObstacleType.Alcohol);
	}
	
	public static bool IsPortal(GameObject gObj) {
		return IsObstacleType(gObj, ObstacleType.Portal);
	}
	
	public static bool IsWineBooster(GameObject gObj) {
		return IsObstacleType(gObj, ObstacleType.WineBooster);
	}
	
	public static bool IsGoldenStaff(GameObject gObj) {
		return IsObstacleType(gObj, ObstacleType.GoldenStaff);
	}
	
	public static bool IsClaw(GameObject gObj) {
		return IsObstacleType(gObj, ObstacleType.Claw);
	}

	/// <summary>
	/// Half of forwardMinMovingSpeed: a minimum of 10 gives 20 * 10 / 40 = 5.
	/// </summary>
	float DragonAsideDefaultMovingSpeed{	//speed crosses the road at default speed
		get {return (20 * (PersonController.Instance.forwardMinMovingSpeed / 40));}
	}
	
	// object refer to current STripe
	public void InitObstacle(object initObject) {
		Debug.Log("coins init..");
		// x is Stripe times stripe width; y is Height times the absolute up or down altitude (0
		// for coins in a wormhole), plus the player's stationary height in parent space for
		// CharacterLevel items. E.g. Stripe 1, width 3, Height -1, down altitude -2 gives x 3, y
		// -2.
		transform.localPosition = new Vector3((Stripe * PersonController.Instance.stripeWidth), 
		                                      (((PersonController.Instance.IsWormHole && (Type == ObstacleType.Alcohol)) ? 0 : Height) 
		                                       *(Mathf.Abs(Height > 0?  PersonController.Instance.movingUpAltitude : PersonController.Instance.movingDownAltitude))) 
		                                      + (Position == ObstaclePosition.OnGround ? 0 : transform.parent.InverseTransformPoint(PersonController.Instance.StationaryPosition).y),
		                                      0);
		transform.localRotation = Quaternion.identity;
		switch(Type) {
		case ObstacleType.Arc: {
			if (AvoidWay == ObstacleAvoidWay.Aside) {
				// Child names use stripe + 2, so free stripe -1 hides box1 and plane01, opening
				// that lane.
				int indexFreeStripe = FreeStripes[0];
				transform.FindChild("ModelHolder").FindChild(string.Format("box{0}", indexFreeStripe + 2)).gameObject.active = false;
				transform.FindChild("ModelHolder").FindChild(string.Format("plane0{0}", indexFreeStripe + 2)).gameObject.active = false;
			}
			break;
		}
		case ObstacleType.Dragon: {
			GetComponent<DragonController>().stripe = Mathf.RoundToInt(Stripe);
			// The dragon blocks only its own lane: stripe 0 leaves {-1, 1} free.
			FreeStripes = new List<int> {-1, 0, 1};
			FreeStripes.Remove(Mathf.RoundToInt(Stripe));
			break;
		}
		case ObstacleType.DragonsFire: {
			DragonsFireController fire = GetComponent<DragonsFireController>();
			if (fire == null) {
				break;
			}
			fire.SetRoadHeight(BuildingsController.IsMountains ? (2.35f) : 0.5f);
			break;
		}
		case ObstacleType.DragonRight: {
			transform.localPosition = new Vector3(GetComponent<DragonController>().acrossStartX, transform.localPosition.y, transform.localPosition.z);
			GetComponent<ConstantMotion>().enabled = false;
			// Base speed scaled by ForwardMovingSpeed over the minimum, so twice the minimum
			// doubles it; the sign sends this dragon toward negative x.
			GetComponent<ConstantMotion>().position = new Vector3(-DragonAsideDefaultMovingSpeed, 0, 0) * PersonController.Instance.ForwardMovingSpeed / PersonController.Instance.forwardMinMovingSpeed;
			break;
		}
		case ObstacleType.DragonLeft: {
			transform.localPosition = new Vector3(GetComponent<DragonController>().acrossStartX, transform.localPosition.y, transform.localPosition.z);
			GetComponent<ConstantMotion>().enabled = false;
			// Mirrors DragonRight, toward positive x.
			GetComponent<ConstantMotion>().position = new Vector3(DragonAsideDefaultMovingSpeed, 0, 0) * PersonController.Instance.ForwardMovingSpeed / PersonController.Instance.forwardMinMovingSpeed;
			break;
		}
		case ObstacleType.Portal: {
			break;
		}
		case ObstacleType.Alcohol: {
			break;		
		}
		case ObstacleType.Claw: {
			break;		
		}
		}
	}
	
	int InitPositionByStripe(object indexObj) {
		int index;
		if (indexObj == null) {
			// Int Random.Range excludes the upper bound, so null picks -1, 0 or 1.
			index = Random.Range(-1, 2);
		} else {
			index = (int) indexObj;
		}
		transform.localPosition = new Vector3(index * 9.5f, transform.localPosition.y, transform.localPosition.z);
		return index;
	}
}
