// Stand-in for a piece of the runner's terrain, which is not in this project: its place in the row.
using UnityEngine;

public class TerrainPart : MonoBehaviour {
	public int IndexNumber;
}
