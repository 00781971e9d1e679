// Stand-in for the runner's object pool, which is not in this project: a run's restart has
// nothing of its own to give back to it.
using UnityEngine;

public class ObjectsPool : MonoBehaviour {
	public static ObjectsPool Instance { get; private set; }

	void Awake() {
		Instance = this;
	}

	public void Restart() {
	}
}
