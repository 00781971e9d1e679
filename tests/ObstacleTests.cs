/*
 * Checks how Obstacle's static helpers classify hand-built objects, and where each obstacle kind
 * lands once a run is started. With builds an object named after a type that carries an Obstacle
 * of that type, optionally under a parent. The placement tests start a run, find the spawned
 * clones by name, and compare their local positions, lane indexes, active model parts and motion
 * targets. They then change Height, the environment or the worm-hole flag and place an obstacle
 * again with InitObstacle or ObstaclesController.Restart.
 */
using UnityEngine;
using Xunit;

public class ObstacleTests {

	/// <summary>
	/// The object's name is the type's name; the parent is set only when one is given.
	/// </summary>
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
		// An obstacle whose parent carries no Obstacle also answers false.
		Assert.False(Obstacle.IsObstacleRecursively(With(Obstacle.ObstacleType.Alcohol, part)));
		Assert.False(Obstacle.IsObstacle(new GameObject("plain")));
		Assert.True(Obstacle.IsPowerUp(With(Obstacle.ObstacleType.WineBooster)));
		// Bonus is not counted as a power-up, while WineBooster is.
		Assert.False(Obstacle.IsPowerUp(With(Obstacle.ObstacleType.Bonus)));
		Assert.True(Obstacle.IsAlcohol(With(Obstacle.ObstacleType.Alcohol)));
		Assert.True(Obstacle.IsPortal(With(Obstacle.ObstacleType.Portal)));
		Assert.True(Obstacle.IsGoldenStaff(With(Obstacle.ObstacleType.GoldenStaff)));
		Assert.True(Obstacle.IsClaw(With(Obstacle.ObstacleType.Claw)));
		Assert.False(Obstacle.IsClaw(new GameObject("plain")));
	}
}

public class ObstaclePlacementTests {

	/// <summary>
	/// Unity names spawned copies with a "(Clone)" suffix; if none is found, Find returns null and
	/// the GetComponent call throws.
	/// </summary>
	static Obstacle Placed(string name) { return GameObject.Find(name + "(Clone)").GetComponent<Obstacle>(); }

	[Fact]
	public void EachKindIsPlacedOnItsLaneAsInitObstacleSays() {
		Player.Start();
		Player.StartRun();
		Obstacle plain = Placed("Obstacle");
		// The plain obstacle sits on lane x = −3 at ground height, with index 0.
		Assert.Equal(-3, plain.transform.localPosition.x);
		Assert.Equal(0, plain.transform.localPosition.y);
		Assert.Equal(0, plain.IndexNumber);

		// For an Arc, only box2 stays active under ModelHolder; box1 and plane01 are switched off.
		Transform model = Placed("Arc").transform.FindChild("ModelHolder");
		Assert.False(model.FindChild("box1").gameObject.active);
		Assert.False(model.FindChild("plane01").gameObject.active);
		Assert.True(model.FindChild("box2").gameObject.active);
		Assert.Equal(1, Placed("Arc").IndexNumber);

		Obstacle dragon = Placed("Dragon");
		Assert.Equal(1, dragon.GetComponent<DragonController>().stripe);
		// A dragon on stripe 1 leaves stripes −1 and 0 free.
		Assert.Equal(new[] { -1, 0 }, dragon.FreeStripes);

		Obstacle right = Placed("DragonRight");
		// DragonRight starts at x = 20 with its motion disabled and aimed at −20; DragonLeft aims
		// at the mirrored 20.
		Assert.Equal(20, right.transform.localPosition.x);
		Assert.False(right.GetComponent<ConstantMotion>().enabled);
		Assert.Equal(-20, right.GetComponent<ConstantMotion>().position.x);
		Assert.Equal(20, Placed("DragonLeft").GetComponent<ConstantMotion>().position.x);

		Assert.Equal(0.5f, Placed("DragonsFire").transform.localPosition.y);
		// After Mountains is set and the obstacles are placed again, the fire rises from y = 0.5
		// to y = 2.35.
		BuildingsController.Instance.environmentType = BuildingsController.Environment.EnvironmentType.Mountains;
		ObstaclesController.Instance.Restart();
		Assert.Equal(2.35f, Placed("DragonsFire").transform.localPosition.y);
	}

	[Fact]
	public void HeightUsesTheAltitudesAndTheCharacterLevel() {
		Player.Start();
		Player.StartRun();
		Obstacle coin = Placed("Alcohol");
		// At height 0 the coin is at y = 1; height 1 gives 5 and height −1 gives −1. So at heights
		// 0 and 1 it sits one unit above a plain obstacle, which gives 0 and 4.
		Assert.Equal(1, coin.transform.localPosition.y);
		coin.Height = 1;
		// InitObstacle places the obstacle again from its current Height, so each change needs a
		// new call.
		coin.InitObstacle(null);
		Assert.Equal(5, coin.transform.localPosition.y);
		coin.Height = -1;
		coin.InitObstacle(null);
		Assert.Equal(-1, coin.transform.localPosition.y);
		// With the worm hole on, the coin at height −1 goes back to y = 1, its height-0 place.
		PersonController.Instance.IsWormHole = true;
		coin.InitObstacle(null);
		Assert.Equal(1, coin.transform.localPosition.y);
		Obstacle plain = Placed("Obstacle");
		plain.Height = 1;
		plain.InitObstacle(null);
		Assert.Equal(4, plain.transform.localPosition.y);
	}
}
