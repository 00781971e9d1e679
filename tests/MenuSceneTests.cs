using UnityEngine;
using Xunit;

public class MenuSceneTests {

	[Fact]
	public void TheStartShowsTheMainMenu() {
		Player.Start();
		Assert.Equal(0, Host.Level);
		Assert.True(Player.Shows("Play"));
		Assert.True(Player.Shows("settings"));
		Assert.True(Player.Shows("stats"));
		Assert.Equal(SelectModeSceneController.UIType.MainMenu, SelectModeSceneController.Instance.CurrentType);
	}
}
