// Stand-in for the runner's terrain, which is not in this project: it numbers its parts in order
// at each restart and scrolls nothing.
using System.Collections.Generic;
using UnityEngine;

public class TerrainController : MonoBehaviour {
	public static TerrainController Instance { get; private set; }
	public List<TerrainPart> parts;

	void Awake() {
		Instance = this;
	}

	public void Restart() {
		for (int i = 0; i < parts.Count; i++) {
			parts[i].IndexNumber = i;
		}
	}
}
