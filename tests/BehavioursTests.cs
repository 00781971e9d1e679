using UnityEngine;
using Xunit;

public class BehavioursTests {

	[Fact]
	public void ThePopupTextHidesThreeSecondsAfterItLastShowed() {
		Player.Start();
		Player.StartRun();
		GameObject popup = GameObject.Find("PopupText");
		Host.RunFrame(1.5f);
		popup.SetActive(false);
		popup.SetActive(true);
		// Re-showing restarts the popup's clock, so 3.5 s after the first showing it is still up,
		// and 1.1 s more passes 3 s since it was shown again.
		Host.RunFrame(2f);
		Assert.True(popup.active);
		Host.RunFrame(1.1f);
		Assert.False(popup.active);
	}

	[Fact]
	public void TheMenuSceneBehavioursDoTheirOneThing() {
		Player.Start(("characterunlock", 5));
		Assert.Contains("640 : 960", Player.Controls);
		Assert.Single(Host.Logs.FindAll(l => l == "setting zero here"));
		Host.LoadLevel(0);
		// One frame after loading level 0 lets the menu's start-up work run; the saved 5 must
		// survive it, and after DeleteAll the key must read 0 rather than the default -1.
		Player.Frames(1);
		Assert.Equal(5, PlayerPrefs.GetInt("characterunlock"));
		PlayerPrefs.DeleteAll();
		Host.LoadLevel(0);
		Player.Frames(1);
		Assert.Equal(0, PlayerPrefs.GetInt("characterunlock", -1));
	}

	[Fact]
	public void TheFlyingCharacterPlaysAtEightyPercent() {
		Player.Start(("SelectedChar", 2));
		Player.StartRun();
		Assert.Equal(0.8f, GameObject.FindWithTag("MainPlayer").animation["flying"].speed);
	}

	[Fact]
	public void ConstantMotionMovesOnlyWhileEnabled() {
		Player.Start();
		ConstantMotion motion = new GameObject("mover").AddComponent<ConstantMotion>();
		motion.position = new Vector3(10, 0, 0);
		Host.RunFrame(0.5f);
		Host.RunFrame(0.5f);
		Assert.Equal(10, motion.transform.localPosition.x, 3);
		motion.enabled = false;
		Host.RunFrame(1);
		Assert.Equal(10, motion.transform.localPosition.x, 3);
	}
}
