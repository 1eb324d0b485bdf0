/*
 * Drives live play of a level. Begin starts ambient music and full audience volume, then StartGame
 * shows the HUD and hands the session five callbacks for success, failure, turn count, score and
 * interaction changes. Pausing swaps the HUD for the pause view, and _pauseView stays set until
 * ResumeGame clears it; this is how Update tells the paused and running modes apart. Success moves
 * to the save state, and failure or replay moves to the retry state.
 */
using RenvaTra.ApplicationStates;
using UnityEngine;

public class ApplicationMatchPlayState : ApplicationBaseState
{
	/// <summary>
	/// The level scene is taken from session.currentLevel, so the current level must be set before
	/// this state is entered.
	/// </summary>
	public override IDependency[] dependencies
	{
		get
		{
			return new IDependency[] {
				new GUIDependency(session),
				new ArenaSceneDependency(session),
				new LevelSceneDependency(session, session.currentLevel.sceneID)
			};
		}
	}

	private MatchHUDView _hudView;
	private MatchPauseView _pauseView;

	public ApplicationMatchPlayState()
	{
	}

	public override void Begin()
	{
		MusicHandler.FadeToState(MusicHandler.MusicState.Ambient, 1.0f, 0.1f);
		GameAudio.AudienceState(GameAudio.VolumeState.MAX);
		StartGame();
	}

	void StartGame()
	{
		ClearViews();
		_hudView = session.viewmanager.AddToActiveViews<MatchHUDView>();
		_hudView.SetLevel(session.currentLevel);
		_hudView.SetTurns(0);
		// The shown count is the stored super shots plus one when the level grants a free one. For
		// example, 2 stored on a free-shot level shows 3.
		_hudView.SetSuperShots(session.store.GetSuperShots() + (session.currentLevel.freeSuperShot ? 1 : 0));
		_hudView.buttonReplay.onClick = OnClickReplayLevel;
		_hudView.buttonPause.onClick = OnClickPauseLevel;
		_hudView.buttonSuperShot.onClick = OnClickSuperShot;

		session.StartGame(OnGameSuccess, OnGameFail, OnGameStep, OnGameScore, OnGameInteraction);
	}

	public override void Update()
	{
		_chain.Update();

		if (_pauseView != null)
		{
			if (Input.GetKeyUp(KeyCode.Escape) && _pauseView.state == View.State.HIDING)
			{
				GoToSelectLevel();
			}
			else if (Input.GetKeyUp(KeyCode.Escape) && _pauseView.state == View.State.SHOWING)
			{
				ResumeGame();
			}
		}
		else
		{
			if (Input.GetKeyUp(KeyCode.Escape))
			{
				PauseGame();
			}
		}
	}

	/// <summary>
	/// HUD input and the arena camera are paused first. Only the purchase branch's callback turns
	/// them back on, and it does so whether or not the purchase succeeds.
	/// </summary>
	void OnClickSuperShot(SimpleButton pButton)
	{
		HudInteraction(false);
		session.arena.arenaCamera.PauseGame();

		if (session.store.GetSuperShots() + (session.currentLevel.freeSuperShot ? 1 : 0) > 0)
		{
			// On a free-shot level the store is not charged, so the displayed count stays the same
			// after use.
			if (session.currentLevel.freeSuperShot == false)
			{
				session.store.UseSuperShot();

			}
			session.game.UseSuperShot();

			_hudView.SetSuperShots(session.store.GetSuperShots() + (session.currentLevel.freeSuperShot ? 1 : 0));
		}
		else
		{
			session.store.BuySuperShots((pSuccess) => {
				HudInteraction(true);
				session.arena.arenaCamera.ResumeGame();

				if (pSuccess)
				{
					_hudView.SetSuperShots(session.store.GetSuperShots() + (session.currentLevel.freeSuperShot ? 1 : 0), true);
				}
			});
		}
	}

	void OnClickReplayLevel(SimpleButton pButton)
	{
		session.arena.arenaCamera.PauseGame();
		ChangeState(new ApplicationMatchRetryState());
	}

	void OnClickPauseLevel(SimpleButton pButton)
	{
		PauseGame();
	}

	void OnGameSuccess()
	{
		ChangeState(new ApplicationMatchSaveState());
	}

	void OnGameFail()
	{
		ChangeState(new ApplicationMatchRetryState());
	}

	void OnGameStep(int pTurns)
	{
		_hudView.SetTurns(pTurns);
	}

	void OnGameInteraction(bool pValue)
	{
		HudInteraction(pValue);
	}

	void HudInteraction(bool pValue)
	{
		_hudView.uiCamera.enabled = pValue;
	}

	void OnGameScore()
	{
	}

	/// <summary>
	/// ClearViews removes the HUD, which is why ResumeGame has to add it back.
	/// </summary>
	void PauseGame()
	{
		session.PauseGame();

		ClearViews();
		_pauseView = session.viewmanager.AddToActiveViews<MatchPauseView>();
		_pauseView.SetLevel(session.currentLevel);

		_pauseView.buttonHome.onClick = (SimpleButton pButton) =>
		{
			GoToSelectLevel();
		};

		_pauseView.buttonMusic.onClick = OnClickMusic;

		_pauseView.buttonReplay.onClick = (SimpleButton pButton) =>
		{
			ChangeState(new ApplicationMatchRetryState());
		};

		_pauseView.buttonNext.onClick = (SimpleButton pButton) =>
		{
			ResumeGame();
		};
	}

	void GoToSelectLevel()
	{
		Debug.Log("GoToSelectLevel " + _chain.Count);
		FadeToBlack(delegate
		{
			session.ClearGame();
			session.arena.arenaCamera.ImmidiateToState(ArenaCamera.ArenaCameraTransition.PresentedByToHome);

			ChangeState(new ApplicationSelectLevelState());
		});
	}

	void ResumeGame()
	{
		ClearViews();
		_hudView = session.viewmanager.AddToActiveViews<MatchHUDView>();

		session.ResumeGame();
		_pauseView = null;
	}

	void OnClickMusic(SimpleButton pButton)
	{
		ApplicationSettings.OpenMusic();
	}
}
