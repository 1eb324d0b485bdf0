using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void BootsThroughPresentedByToHome()
	{
		Game.Boot();
		Game.WaitFor<ApplicationPresentedByState>();
		Assert.True(Host.RunUntil(Game.Showing<PresentedByView>, 5));
		Game.WaitFor<ApplicationHomeState>();
		Assert.True(Host.RunUntil(Game.Showing<HomeView>, 5));
		Assert.Equal("Get the Music", Game.Text(Game.View<HomeView>(), "*/Button Music/Content/Text"));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void StartedInALevelSceneGoesStraightToThatLevel()
	{
		Game.Boot("Level-1");
		Game.WaitFor<ApplicationMatchBeginState>();
		Assert.Equal("Level-1", Game.session.currentLevel.name);
		Assert.Equal("SWE", Game.session.currentLevel.homeTeam.teamShortName);
		Game.WaitFor<ApplicationMatchPlayState>();
		Assert.Empty(Host.errors);
	}
}
