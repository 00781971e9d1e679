using UnityEngine;
using Xunit;

public class ObstacleTests {

	static GameObject With(Obstacle.ObstacleType type, GameObject parent = null) {
		GameObject g = new GameObject(type.ToString());
		g.AddComponent<Obstacle>().Type = type;
		if (parent != null) {
			g.transform.parent = parent.transform;
		}
		return g;
	}

	[Fact]
	public void ClassificationAnswersAsWritten() {
		Player.Start();
		GameObject part = new GameObject("part");
		GameObject arc = With(Obstacle.ObstacleType.Arc, part);
		GameObject child = new GameObject("box1");
		child.transform.parent = arc.transform;

		// A child of an obstacle counts through its parent; a root obstacle is never checked.
		Assert.True(Obstacle.IsObstacleRecursively(child));
		Assert.False(Obstacle.IsObstacleRecursively(With(Obstacle.ObstacleType.Arc)));
		Assert.False(Obstacle.IsObstacleRecursively(With(Obstacle.ObstacleType.Alcohol, part)));
		Assert.False(Obstacle.IsObstacle(new GameObject("plain")));
		Assert.True(Obstacle.IsPowerUp(With(Obstacle.ObstacleType.WineBooster)));
		Assert.False(Obstacle.IsPowerUp(With(Obstacle.ObstacleType.Bonus)));
		Assert.True(Obstacle.IsAlcohol(With(Obstacle.ObstacleType.Alcohol)));
		Assert.True(Obstacle.IsPortal(With(Obstacle.ObstacleType.Portal)));
		Assert.True(Obstacle.IsGoldenStaff(With(Obstacle.ObstacleType.GoldenStaff)));
		Assert.True(Obstacle.IsClaw(With(Obstacle.ObstacleType.Claw)));
		Assert.False(Obstacle.IsClaw(new GameObject("plain")));
	}
}
