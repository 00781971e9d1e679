// Stand-in for the runner's obstacle spawning, which is not in this project: each restart clears
// the last run's obstacles and places one of each HidrancesProperties prefab on a terrain part,
// lane by lane, through Obstacle.InitObstacle.
using System.Collections.Generic;
using UnityEngine;

public class ObstaclesController : MonoBehaviour {
	public static ObstaclesController Instance { get; private set; }
	private readonly List<Obstacle> placed = new List<Obstacle>();

	void Awake() {
		Instance = this;
	}

	public void Restart() {
		foreach (Obstacle obstacle in placed) {
			Destroy(obstacle.gameObject);
		}
		placed.Clear();
		List<TerrainPart> parts = TerrainController.Instance.parts;
		for (int i = 0; i < HidrancesProperties.Instance.obstacles.Count; i++) {
			Obstacle obstacle = (Obstacle)Instantiate(HidrancesProperties.Instance.obstacles[i]);
			obstacle.transform.parent = parts[i % parts.Count].transform;
			obstacle.Stripe = i % 3 - 1;
			obstacle.FreeStripes = new List<int> { -1, 0, 1 };
			obstacle.FreeStripes.Remove((int)obstacle.Stripe);
			obstacle.InitObstacle(null);
			placed.Add(obstacle);
		}
	}
}
