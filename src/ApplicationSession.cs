using System;
using RenvaTra.ProgrammableResource;
using UnityEngine;

public class ApplicationSession
{
	const float AD_INTERVAL = 180f;

	TeamSettings _team;

	public ViewManager viewmanager { get; set; }
	public Arena arena { get; set; }
	public GameRunner game { get; set; }
	public GameSession gamesession { get; private set; }
	public LoadingView loadingView { get; set; }
	public LocaleSetting locale { get; private set; }
	public LevelPack currentPack { get; set; }
	public LevelSettings currentLevel { get; private set; }
	public int currentLevelFails { get; set; }
	public bool isHomeTeam { get { return true; } }
	public bool didCheat { get; private set; }
	public float adInterval { get { return AD_INTERVAL; } }
	public float previousAdTime { get; set; }
	public ApplicationStore store { get; private set; }

	public ApplicationSession()
	{
		store = new ApplicationStore(this);
		locale = PRDatabase.GetFirstAttribute<LocaleSetting>(p => p.language == ApplicationLanguages.Languages.ENGLISH);
		LevelDatabase.Load();
	}

	public void SelectTeam(TeamSettings pTeam)
	{
		_team = pTeam;
	}

	public void ChangeLevel(LevelSettings pLevel)
	{
		currentLevel = pLevel;
		pLevel.homeTeam = _team;
		pLevel.awayTeam = pLevel.GetMatchingTeam(_team);
	}

	public void ChangeLanguage(ApplicationLanguages.Languages pLanguage)
	{
		locale = PRDatabase.GetFirstAttribute<LocaleSetting>(p => p.language == pLanguage);
		RefreshLanguage();
	}

	public void RefreshLanguage()
	{
		RefreshLanguage(viewmanager.transform);
	}

	void RefreshLanguage(Transform pTransform)
	{
		foreach (tk2dTextMesh xText in pTransform.GetComponents<tk2dTextMesh>())
			xText.font = locale.fontData;
		foreach (LocaleOffset xOffset in pTransform.GetComponents<LocaleOffset>())
			xOffset.ApplyOffset(locale.fontOffset);
		for (int i = 0; i < pTransform.childCount; i++)
			RefreshLanguage(pTransform.GetChild(i));
	}

	public void Save()
	{
		LevelDatabase.Save(new LevelSaveData
		{
			identifier = currentLevel.identifier,
			winner = currentLevel.homeTeam.teamShortName,
			loser = currentLevel.awayTeam.teamShortName,
			turns = gamesession.turns
		}, currentLevel);
	}

	public void StartGame(Action pOnSuccess, Action pOnFail, Action<int> pOnStep, Action pOnScore, Action<bool> pOnInteraction)
	{
		game.arena = arena;
		gamesession = game.Setup();
		game.Play(pOnSuccess, pOnFail, pOnStep, pOnScore, pOnInteraction);
	}

	public void PauseGame()
	{
		game.Pause();
		arena.arenaCamera.PauseGame();
	}

	public void ResumeGame()
	{
		game.Resume();
		arena.arenaCamera.ResumeGame();
	}

	public void ClearGame()
	{
		if (game != null)
		{
			game.Clear();
			game = null;
		}
		gamesession = null;
	}
}
