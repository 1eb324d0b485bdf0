using System.IO;
using UnityEngine;
using Xunit;

public class MatchPlayTests
{
	static readonly Vector3 Goal = new Vector3(30, 0, 0);

	static void Drag(Vector3 pFrom, Vector3 pTo)
	{
		Assert.True(Host.RunUntil(() => Game.In<ApplicationMatchPlayState>() && Game.Showing<MatchHUDView>() && Game.View<MatchHUDView>().uiCamera.enabled, 10), "input");
		Game.Drag(pFrom, pTo);
	}

	static string Moves()
	{
		Assert.True(Host.RunUntil(() => Game.View<MatchHUDView>().uiCamera.enabled || !Game.In<ApplicationMatchPlayState>(), 10));
		return Game.Text(Game.View<MatchHUDView>(), "*/Level");
	}

	static void WaitFor(string pState)
	{
		Assert.True(Host.RunUntil(() => Game.portal.statemachine.currentState.GetType().Name == pState, 20), "waiting for " + pState);
	}

	static string Data()
	{
		string data = Directory.CreateTempSubdirectory("game").FullName;
		Host.SetDataFolder(data);
		return data;
	}

	static void WinLevel1()
	{
		Drag(Level.At(1, 1), Level.At(2, 1));
		Drag(Level.At(1, 0), Level.At(2, 1));
		Drag(Level.At(2, 1), Goal);
		WaitFor("ApplicationMatchEndState");
	}

	static void Shoot()
	{
		Drag(Level.At(2, 0), Goal);
		WaitFor("ApplicationMatchEndState");
	}

	static void Fail()
	{
		Game.WaitFor<ApplicationMatchPlayState>();
		Game.Click(Game.View<MatchHUDView>(), "*/Replay");
	}

	static string Popup()
	{
		Assert.True(Host.RunUntil(Game.Showing<GenericPopupView>, 5));
		return Game.Text(Game.View<GenericPopupView>(), "*/Text-Title");
	}

	static void SuperShot()
	{
		Assert.True(Host.RunUntil(Game.Showing<MatchHUDView>, 5));
		Game.Click(Game.View<MatchHUDView>(), "*/Button-SuperShot");
	}

	static string SuperShots()
	{
		return Game.Text(Game.View<MatchHUDView>(), "*/Button-SuperShot/Text");
	}

	[Fact]
	public void MovesPassAndShotScoreTackleRetries()
	{
		Game.Boot("Level-1");
		Game.WaitFor<ApplicationMatchPlayState>();
		var hud = Game.View<MatchHUDView>();
		Assert.Equal("Moves: 0", Moves());
		Assert.Equal("2", Game.Text(hud, "*/Star/Target"));
		GameSession game = Game.session.gamesession;
		Drag(Level.At(1, 1), Level.At(2, 1));
		Assert.Equal("Moves: 1", Moves());
		PlayerBase b = game.players[1];
		Assert.Equal(Level.At(2, 1), b.transform.position);
		Drag(Level.At(1, 0), Level.At(2, 1));
		Assert.Equal("Moves: 2", Moves());
		Assert.Same(b, game.ball.controller);
		Drag(Level.At(2, 1), Goal);
		WaitFor("ApplicationMatchEndState");
		Assert.Equal("Moves: 3", Game.Text(hud, "*/Level"));
		Assert.Equal(3, game.turns);

		Game.Boot("Level-3");
		Drag(Level.At(1, 1), Level.At(1, 0));
		WaitFor("ApplicationMatchRetryState");
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void SuperShotShootsAtOnceOrGoesToBilling()
	{
		string data = Data();
		PlayerPrefs.SetInt(ApplicationStore.SUPERSHOTS_KEY, 1);
		Game.Boot("Level-1", data);
		Game.WaitFor<ApplicationMatchPlayState>();
		Assert.Equal("1", SuperShots());
		SuperShot();
		WaitFor("ApplicationMatchEndState");
		Assert.Equal(1, Game.session.gamesession.turns);
		Assert.Equal("0", SuperShots());

		Game.Boot("Level-1", Game.data);
		Game.WaitFor<ApplicationMatchPlayState>();
		Assert.Equal("0", SuperShots());
		SuperShot();
		Host.Frames(30);
		Assert.True(Game.In<ApplicationMatchPlayState>() && Game.View<MatchHUDView>().uiCamera.enabled);
		Assert.Equal(0, Game.session.gamesession.turns);
		Assert.Equal("0", SuperShots());
		LevelSettings level = Game.session.currentLevel;
		try
		{
			level.freeSuperShot = true;
			Fail();
			Game.WaitFor<ApplicationMatchPlayState>();
			Assert.Equal("1", SuperShots());
			SuperShot();
			WaitFor("ApplicationMatchEndState");
		}
		finally
		{
			level.freeSuperShot = false;
		}
		Assert.Equal(0, PlayerPrefs.GetInt(ApplicationStore.SUPERSHOTS_KEY));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void RetriesRestartGiveTheGiftOnceThenTheHintOrTheOffer()
	{
		Game.Boot("Level-1");
		Game.WaitFor<ApplicationMatchPlayState>();
		var popup = Game.View<GenericPopupView>();
		for (int i = 0; i < 4; i++)
			Fail();
		Assert.Equal("A Gift for You", Popup());
		Game.Click(popup, "*/Button-OK");
		Game.WaitFor<ApplicationMatchPlayState>();
		Assert.Equal("1", SuperShots());
		for (int i = 0; i < 6; i++)
			Fail();
		Assert.Equal("Stuck?", Popup());
		Assert.False(Game.Element<SimpleButton>(popup, "*/Button-Cancel").gameObject.activeSelf);
		Game.Click(popup, "*/Button-OK");
		Game.WaitFor<ApplicationMatchPlayState>();
		SuperShot();
		WaitFor("ApplicationMatchEndState");
		Game.Click(Game.View<MatchEndView>(), "*/Button Replay");
		for (int i = 0; i < 5; i++)
			Fail();
		Assert.Equal("Super Shots", Popup());
		Game.Click(popup, "*/Button-OK");
		Game.WaitFor<ApplicationMatchPlayState>();
		Assert.Equal("0", SuperShots());
		Assert.Equal(1, PlayerPrefs.GetInt(ApplicationStore.GIFT_KEY_PREFIX + "SuperShot"));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void EndShowsStarAndFeedbackKeepsTheBestAndLeadsToTheChampion()
	{
		string data = Data();
		PlayerPrefs.SetString("PACK1-1", "{\"identifier\":\"PACK1-1\",\"winner\":\"SWE\",\"loser\":\"BRA\",\"turns\":2}");
		Game.Boot("Level-1", data);
		Game.WaitFor<ApplicationMatchPlayState>();
		var end = Game.View<MatchEndView>();
		WinLevel1();
		Assert.True(Host.RunUntil(Game.Showing<MatchEndView>, 5));
		Assert.Equal("3", Game.Text(end, "*/Content/Star/Result"));
		Assert.Equal("Par +1: so close!", Game.Text(end, "*/Banner/Moves"));
		Assert.False(Game.Element<Renderer>(end, "*/Star").enabled);
		Game.Click(end, "*/Button Play");
		Game.WaitFor<ApplicationMatchBeginState>();
		Assert.Equal("Level-2", Game.session.currentLevel.name);

		Game.Boot("Level-3", Game.data);
		Game.WaitFor<ApplicationMatchPlayState>();
		end = Game.View<MatchEndView>();
		Assert.Equal(2, LevelSaveData.Load("PACK1-1").turns);
		Shoot();
		Assert.True(Host.RunUntil(Game.Showing<MatchEndView>, 5));
		Assert.Equal("Under par: amazing!", Game.Text(end, "*/Banner/Moves"));
		Assert.True(Game.Element<Renderer>(end, "*/Star").enabled);
		Assert.False(Game.Element<SimpleButton>(end, "*/Button Home").gameObject.activeSelf);
		Game.Click(end, "*/Button Replay");
		Game.WaitFor<ApplicationMatchPlayState>();
		Shoot();
		Game.Click(end, "*/Button Play");
		Game.WaitFor<ApplicationChampionState>();
		var champion = Game.View<ChampionView>();
		Assert.True(Host.RunUntil(Game.Showing<ChampionView>, 5));
		Assert.Equal("World Cup Champions!", Game.Text(champion, "*/Label-Headline-1") + " " + Game.Text(champion, "*/Label-Headline-2"));
		Game.Click(champion, "*/Button Home");
		Game.WaitFor<ApplicationHomeState>();
		Assert.Equal(1, LevelSaveData.Load("PACK1-3").turns);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void LeavingTheEndAfterTheAdIntervalShowsAnAd()
	{
		Game.Boot("Level-1");
		Game.WaitFor<ApplicationMatchPlayState>();
		var end = Game.View<MatchEndView>();
		WinLevel1();
		Host.Frames(181, 1f);
		Game.Click(end, "*/Button Replay");
		Assert.Equal(1, Host.adsShown);
		WinLevel1();
		Game.Click(end, "*/Button Home");
		Game.WaitFor<ApplicationSelectLevelState>();
		Assert.Equal(1, Host.adsShown);
		Assert.Empty(Host.errors);
	}
}
