using System.IO;
using UnityEngine;
using Xunit;

public class ScreenTests
{
	static string Saved(params int[] pTurns)
	{
		string data = Directory.CreateTempSubdirectory("game").FullName;
		Host.SetDataFolder(data);
		for (int i = 0; i < pTurns.Length; i++)
			PlayerPrefs.SetString("PACK1-" + (i + 1), "{\"identifier\":\"PACK1-" + (i + 1) + "\",\"winner\":\"SWE\",\"loser\":\"BRA\",\"turns\":" + pTurns[i] + "}");
		return data;
	}

	static void Play()
	{
		Game.WaitFor<ApplicationHomeState>();
		Game.Click(Game.View<HomeView>(), "*/Button Play");
		Game.WaitFor<ApplicationSelectTeamState>();
	}

	[Fact]
	public void HomeOpensMusicSwapsLanguageQuitsAndPlays()
	{
		Game.Boot();
		Game.WaitFor<ApplicationHomeState>();
		var home = Game.View<HomeView>();
		Game.Click(home, "*/Button Music");
		Assert.Equal(new[] { ApplicationSettings.musicURL }, Host.openedURLs);
		Game.Click(home, "*/Button Language Swap");
		Assert.True(Host.RunUntil(() => Game.Showing<HomeView>() && Game.Text(home, "*/Button Music/Content/Text") == "获取音乐", 10));
		Assert.Equal(1, home.GetElement<tk2dSprite>("*/Button Language Swap").spriteId);
		Assert.Same(((LocaleSetting)Resources.Load("Settings/Chinese")).fontData, Game.Element<tk2dTextMesh>(home, "*/Button Music/Content/Text").font);
		Game.Click(home, "*/Button Language Swap");
		Assert.True(Host.RunUntil(() => Game.Showing<HomeView>() && Game.Text(home, "*/Button Music/Content/Text") == "Get the Music", 10));
		Assert.Equal(2, home.GetElement<tk2dSprite>("*/Button Language Swap").spriteId);
		Game.Key(KeyCode.Escape);
		Assert.True(Host.quitRequested);
		Host.Frame();
		Play();
		Assert.True(Host.RunUntil(Game.Showing<SelectTeamView>, 5));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void PackTeamAndLevelSelectShowTheSavedRecords()
	{
		Game.Boot("Boot", Saved(2, 5));
		Play();
		Assert.Equal("PACK1", Game.session.currentPack.tournamentName);
		var teams = Game.View<SelectTeamView>();
		Assert.True(Host.RunUntil(Game.Showing<SelectTeamView>, 5));
		Assert.Equal(2, Game.Element<tk2dSprite>(teams, "*/TeamRow-1/TeamButton-2/Flag").spriteId);
		Game.Click(teams, "*/TeamRow-1/TeamButton-2");
		Game.WaitFor<ApplicationSelectLevelState>();
		var levels = Game.View<SelectLevelView>();
		Assert.True(Host.RunUntil(Game.Showing<SelectLevelView>, 5));
		var icons = new string[4];
		for (int i = 0; i < 4; i++)
			icons[i] = Game.Element<tk2dSprite>(levels, "*/LevelRow-1/LevelButton-" + (i + 1) + "/Icon").spriteName;
		Assert.Equal(new[] { "Level-STAR", "Level-PLAYED", "Level-UNLOCKED", "Level-LOCKED" }, icons);
		Assert.Equal("3", Game.Text(levels, "*/LevelRow-1/LevelButton-3/Text"));
		Host.Frames(30);
		Assert.False(Host.Click(Game.Element<LevelButton>(levels, "*/LevelRow-1/LevelButton-4").uiItem));
		Game.Key(KeyCode.Escape);
		Game.WaitFor<ApplicationSelectTeamState>();
		Game.Click(teams, "*/Button Home");
		Game.WaitFor<ApplicationHomeState>();
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void MatchStartShowsTheLevelAndTeamsThenGoesOn()
	{
		Game.Boot();
		Play();
		Game.Click(Game.View<SelectTeamView>(), "*/TeamRow-1/TeamButton-3");
		Game.WaitFor<ApplicationSelectLevelState>();
		Game.Click(Game.View<SelectLevelView>(), "*/LevelRow-1/LevelButton-1");
		Game.WaitFor<ApplicationMatchBeginState>();
		var start = Game.View<MatchStartView>();
		Assert.True(Host.RunUntil(Game.Showing<MatchStartView>, 5));
		Assert.Equal("Match 1", Game.Text(start, "*/Orange Banner/Headline"));
		Assert.Equal("Score in 2 moves", Game.Text(start, "*/Star Text"));
		Assert.Equal("Germany", Game.Text(start, "*/Team1/TeamName"));
		Assert.Equal("Sweden", Game.Text(start, "*/Team2/TeamName"));
		Assert.Equal(3, Game.Element<tk2dSprite>(start, "*/Team1/Flags/Flag Sprite").spriteId);
		Assert.Equal(1, Game.Element<tk2dSprite>(start, "*/Team2/Flags/Flag Sprite").spriteId);
		Game.WaitFor<ApplicationMatchPlayState>(6);
		Assert.Equal("Level-1", Game.session.game.name);

		Game.Boot("Level-2");
		Game.WaitFor<ApplicationMatchBeginState>();
		var popup = Game.View<GenericPopupView>();
		Assert.True(Host.RunUntil(Game.Showing<GenericPopupView>, 6));
		Assert.Equal("Passing", Game.Text(popup, "*/Text-Title"));
		Host.Frames(150);
		Assert.True(Game.In<ApplicationMatchBeginState>());
		Game.Click(popup, "*/Button-OK");
		Game.WaitFor<ApplicationMatchPlayState>();
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void PauseResumesReplaysAndGoesHome()
	{
		Game.Boot("Level-1");
		Game.WaitFor<ApplicationMatchPlayState>();
		var hud = Game.View<MatchHUDView>();
		var pause = Game.View<MatchPauseView>();
		Game.Click(hud, "*/Paus");
		Assert.True(Host.RunUntil(Game.Showing<MatchPauseView>, 5));
		Assert.Equal("Match 1", Game.Text(pause, "*/Level"));
		Game.Click(pause, "*/Button Play");
		Assert.True(Host.RunUntil(Game.Showing<MatchHUDView>, 5));
		Game.Key(KeyCode.Escape);
		Assert.True(Host.RunUntil(Game.Showing<MatchPauseView>, 5));
		Game.Key(KeyCode.Escape);
		Assert.True(Host.RunUntil(Game.Showing<MatchHUDView>, 5));
		Game.Key(KeyCode.Escape);
		GameRunner runner = Game.session.game;
		Game.Click(pause, "*/Button Replay");
		Game.WaitFor<ApplicationMatchPlayState>();
		Assert.True(runner == null && Game.session.game != null);
		Game.Key(KeyCode.Escape);
		Game.Click(pause, "*/Button Home");
		Game.WaitFor<ApplicationSelectLevelState>();
		Assert.True(Host.RunUntil(Game.Showing<SelectLevelView>, 5));
		Assert.Null(Game.session.game);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void RestoreAndRefreshGoBackToPackSelect()
	{
		Game.Boot();
		Game.WaitFor<ApplicationHomeState>();
		Game.portal.statemachine.ChangeState(new ApplicationRestorePurchasesState());
		Game.WaitFor<ApplicationSelectTeamState>();
		Assert.True(Host.RunUntil(Game.Showing<SelectTeamView>, 5));
		Game.portal.statemachine.ChangeState(new ApplicationRefreshPackState());
		Game.WaitFor<ApplicationSelectTeamState>();
		Assert.True(Host.RunUntil(Game.Showing<SelectTeamView>, 5));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void ArenaShowsPackTrophyAndPlayersAndTheCameraFollowsAndPans()
	{
		Game.Boot();
		Game.WaitFor<ApplicationHomeState>();
		Transform arena = Game.session.arena.transform;
		Animator trophy = arena.Find("Trophies/Trophy-3").GetComponent<Animator>();
		Animator fan = arena.Find("Extras/Supporter").GetComponent<Animator>();
		Assert.Equal(50, Game.session.arena.arenaCamera.camera.fieldOfView);
		Host.Frames(5);
		Assert.Equal(ArenaCamera.State.NONE, Game.session.arena.arenaCamera.state);
		Assert.Contains("ImmediateSpawn", fan.triggers);
		Assert.True(Host.RunUntil(() => trophy.gameObject.activeSelf && trophy.triggers.Contains("SHOW"), 5));
		Play();
		Assert.True(arena.Find("ArenaAssets/Arena-1").gameObject.activeSelf && !arena.Find("ArenaAssets/Arena-2").gameObject.activeSelf);
		Assert.Contains("Absolve", fan.triggers);
		Assert.True(Host.RunUntil(() => !trophy.gameObject.activeSelf, 3));
		Assert.Contains("HIDE", trophy.triggers);

		Game.Boot("Level-1");
		Game.WaitFor<ApplicationMatchPlayState>();
		ArenaCamera camera = Game.session.arena.arenaCamera;
		Assert.False(Game.session.arena.transform.Find("Extras").gameObject.activeSelf);
		Assert.True(Host.RunUntil(() => camera.state == ArenaCamera.State.INTERACT, 3));
		Assert.Equal(-2f, camera.transform.position.x, 3);
		Vector3 press = Game.Screen(new Vector3(-25, 0, 0));
		for (int i = 0; i < 10; i++)
		{
			Host.SetMouse(press + new Vector3(i * 20, 0, 0), true);
			Host.Frame();
		}
		Host.SetMouse(press, false);
		Host.Frame();
		Assert.True(camera.transform.position.x < -4);
		Assert.Equal(0, Game.session.gamesession.turns);
		Assert.Empty(Host.errors);
	}
}
