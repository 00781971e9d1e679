// Stand-in for the runner's scenery, which is not in this project: it holds the environment that
// obstacles are placed in and builds no buildings.
using UnityEngine;

public class BuildingsController : MonoBehaviour {
	public class Environment {
		public enum EnvironmentType { City, Mountains }
	}

	public static BuildingsController Instance { get; private set; }
	public Environment.EnvironmentType environmentType;

	public static bool IsMountains {
		get { return Instance.environmentType == Environment.EnvironmentType.Mountains; }
	}

	void Awake() {
		Instance = this;
	}

	public void Restart() {
	}
}
