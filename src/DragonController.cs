/*
 * Plain data for a dragon: stripe and acrossStartX, which the scene sets to ±20 for side dragons.
 */
using UnityEngine;

public class DragonController : MonoBehaviour {

	public int stripe;
	public float acrossStartX;
}
