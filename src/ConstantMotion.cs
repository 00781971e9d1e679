using UnityEngine;

/// <summary>
/// Moves its object by position every second while enabled.
/// </summary>
public class ConstantMotion : MonoBehaviour {

	public Vector3 position;

	void Update() {
		transform.localPosition = transform.localPosition + position * Time.deltaTime;
	}
}
