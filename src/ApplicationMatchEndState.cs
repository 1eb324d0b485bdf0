/*
 * Runs the screen shown after a match. Begin fills the match-end view from the session's level,
 * turn count, home-team flag and cheat flag, and wires its four buttons. Next moves to the
 * following level, or to the champion state after the last one; Replay goes through the retry
 * state and Home goes to level selection. Escape follows the same last-level check. On End, an ad
 * may be shown once enough unscaled time has passed since the previous one.
 */
using RenvaTra.ApplicationStates;
using UnityEngine;
using UnityEngine.Advertisements;

internal class ApplicationMatchEndState : ApplicationBaseState
{
	public ApplicationMatchEndState()
	{

	}

	public override void Begin()
	{
		ClearViews();
		MatchEndView lView = session.viewmanager.GetView<MatchEndView>();
		lView.SetContents(session.currentLevel, session.gamesession.turns, session.isHomeTeam, session.didCheat);
		lView.buttonHome.onClick = OnClickHome;
		lView.buttonReplay.onClick = OnClickReplay;
		lView.buttonNext.onClick = OnClickNext;
		lView.buttonMusic.onClick = OnClickMusic;

		session.viewmanager.AddToActiveViews<MatchEndView>();
	}

	public override void Update()
	{
		_chain.Update();

		if (Input.GetKeyUp(KeyCode.Escape))
		{
			LevelSettings nextLevel = LevelDatabase.GetNextLevel(session.currentLevel);

			if (nextLevel == null)
			{
				ChangeState(new ApplicationChampionState());
			}
			else
			{
				OnClickHome(null);
			}
		}

	}

	public override void End()
	{
		base.End();


		Debug.Log($"Time left untill ad: {session.adInterval - (Time.unscaledTime - session.previousAdTime)}");
		// Example: adInterval 120, previousAdTime 100 and unscaledTime 250 give 150 seconds
		// elapsed, which exceeds 120, so the ad path runs. The timer restarts only when an ad is
		// actually shown.
		if (Time.unscaledTime - session.previousAdTime > session.adInterval)
		{
			// Initialization goes through a HelloUnityAds component, either one already in the
			// scene or one on a newly created GameObject. Readiness is then checked in the same
			// call.
			if (!Advertisement.isInitialized)
			{
				var xAds = Object.FindObjectOfType<HelloUnityAds>();

				if (xAds != null)
				{
					xAds.Initialize();
				}
				else
				{
					var go = new GameObject("HelloUnityAds", typeof(HelloUnityAds));
					go.GetComponent<HelloUnityAds>().Initialize();
				}


			}



			if (Advertisement.isInitialized && Advertisement.isReady())
			{
				session.previousAdTime = Time.unscaledTime;
				var options = new ShowOptions();
				options.pause = true;
				options.resultCallback = result => {
				};

				Advertisement.Show(null, options);
			}
		}
	}

	void OnClickNext(SimpleButton pButton)
	{
		LevelSettings nextLevel = LevelDatabase.GetNextLevel(session.currentLevel);

		if (nextLevel != null)
		{
			ChangeLevel(nextLevel);
		}
		else
		{
			ChangeState(new ApplicationChampionState());
		}
	}

	void OnClickReplay(SimpleButton pButton)
	{
		session.currentLevelFails = 0;
		ChangeState(new ApplicationMatchRetryState());
	}

	void OnClickHome(SimpleButton pButton)
	{
		FadeToBlack(delegate
		{
			session.ClearGame();

			session.arena.arenaCamera.ImmidiateToState(ArenaCamera.ArenaCameraTransition.PresentedByToHome);

			ChangeState(new ApplicationSelectLevelState());
		});
	}

	void OnClickMusic(SimpleButton pButton)
	{
		ApplicationSettings.OpenMusic();
	}

	void ChangeLevel(LevelSettings pLevel)
	{
		session.ChangeLevel(pLevel);

		FadeToBlack(delegate
		{
			session.ClearGame();
			MusicHandler.FadeToState(MusicHandler.MusicState.Ambient, 1.0f, 0.1f);

			session.arena.arenaCamera.ImmidiateToState(ArenaCamera.ArenaCameraTransition.HomeToOverview);

			ChangeState(new ApplicationMatchBeginState());
		});
	}
}
