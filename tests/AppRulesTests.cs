using System.IO;
using UnityEngine;
using Xunit;
using S = LevelSettings.State;

public class AppRulesTests
{
	static string Fresh()
	{
		Host.Reset();
		string data = Directory.CreateTempSubdirectory("r").FullName;
		Host.SetDataFolder(data);
		Billing.SetPaid(false);
		return data;
	}

	static void Record(int pID, int pTurns)
	{
		PlayerPrefs.SetString("PACK1-" + pID, "{\"identifier\":\"PACK1-" + pID + "\",\"winner\":\"SWE\",\"loser\":\"BRA\",\"turns\":" + pTurns + "}");
	}

	static LevelSettings L(int pID)
	{
		return LevelDatabase.GetLevelByID("PACK1", pID);
	}

	[Fact]
	public void SavedRecordsUnlockTheNextLevelAndFillThePack()
	{
		Fresh();
		LevelDatabase.Load();
		LevelPack pack = LevelDatabase.GetPackByIndex(0);
		Assert.Equal(new[] { S.UNLOCKED, S.LOCKED, S.LOCKED }, new[] { L(1).state, LevelDatabase.GetLevelState(pack, 2), LevelDatabase.GetLevelState(pack, 3) });
		Assert.Equal(LevelPack.State.UNLOCKED, pack.state);
		Record(1, 2);
		Record(2, 5);
		LevelDatabase.Load();
		Assert.Equal(new[] { S.STAR, S.PLAYED, S.LOCKED, S.UNLOCKED, S.LOCKED }, new[] { L(1).state, L(2).state, L(3).state, LevelDatabase.GetLevelState(pack, 3), LevelDatabase.GetLevelState(pack, 4) });
		Assert.Equal(LevelPack.State.PARTLY_UNLOCKED, pack.state);
		Assert.Equal(1, pack.GetCollectedStars());
		LevelDatabase.Save(new LevelSaveData { identifier = "PACK1-2", turns = 6 }, L(2));
		Assert.Equal(5, L(2).record);
		LevelDatabase.Save(new LevelSaveData { identifier = "PACK1-2", turns = 3 }, L(2));
		Record(3, 9);
		LevelDatabase.Load();
		Assert.Equal(new[] { S.STAR, S.STAR, S.PLAYED }, new[] { L(1).state, L(2).state, L(3).state });
		Assert.Equal(LevelPack.State.COMPLETED, pack.state);
		Assert.Equal(2, pack.GetCollectedStars());
	}

	[Fact]
	public void LevelsAreFoundByIdWithinThePackOnly()
	{
		Fresh();
		LevelDatabase.Load();
		Assert.Null(L(0));
		Assert.Equal("Level-3", L(3).name);
		Assert.Null(L(4));
		Assert.Null(LevelDatabase.GetNextLevel(L(3)));
		Assert.Same(L(2), LevelDatabase.GetNextLevel(L(1)));
	}

	[Fact]
	public void StoreKeepsBalanceAndGiftsThroughARestartAndAddsOnlyPaidPurchases()
	{
		string data = Fresh();
		var store = new ApplicationStore(null);
		store.GiftSuperShot();
		store.GiftSuperShot();
		store.UseSuperShot();
		store.UseGift("SuperShot");
		bool? paid = null;
		store.BuySuperShots(p => paid = p);
		Assert.False(paid);
		Host.SetDataFolder(data);
		store = new ApplicationStore(null);
		Assert.Equal(1, store.GetSuperShots());
		Assert.Equal(1, store.CheckGiftLevel("SuperShot"));
		Assert.Equal(0, store.CheckGiftLevel("Other"));
		Billing.SetPaid(true);
		store.BuySuperShots(p => paid = p);
		Assert.True(paid);
		Assert.Equal(4, store.GetSuperShots());
		Billing.SetPaid(false);
	}

	[Fact]
	public void StringsComeFromTheLoadedLanguageAndMissingKeysShowTheKey()
	{
		bool done = false;
		ApplicationGlobalizer.LoadLanguage("zh", () => done = true);
		Assert.True(done);
		Assert.Equal("zh", ApplicationGlobalizer.currentLanguage);
		Assert.Equal("步数：{0}", ApplicationGlobalizer.GetString("HUD/Moves"));
		Assert.Equal("No/Such", ApplicationGlobalizer.GetString("No/Such"));
		ApplicationGlobalizer.LoadLanguage("en", () => { });
		Assert.Equal("Moves: {0}", ApplicationGlobalizer.GetString("HUD/Moves"));
	}

	[Fact]
	public void OnlyLevelScenesArePlayable()
	{
		Assert.True(ApplicationScenes.isPlayableLevel("Level-3"));
		Assert.True(ApplicationScenes.isPlayableLevel("Level-12"));
		foreach (string scene in new[] { "Boot", "GUI Scene", "Arena Scene", "Level-", "MyLevel-1", null })
			Assert.False(ApplicationScenes.isPlayableLevel(scene));
	}
}
