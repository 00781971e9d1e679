using UnityEngine;

public class DragonsFireController : MonoBehaviour {

	/// <summary>
	/// The fire runs along the road at that height.
	/// </summary>
	public void SetRoadHeight(float height) {
		transform.localPosition = new Vector3(transform.localPosition.x, height, transform.localPosition.z);
	}
}
