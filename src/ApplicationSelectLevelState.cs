/*
 * Shows the level list for session.currentPack. Picking a level stores it in the session and runs
 * the home-to-overview camera transition, entering the match begin state when it completes. The
 * home button and Escape go back to team selection after a 0.1 second delay.
 */
using RenvaTra.ApplicationStates;
using UnityEngine;

public class ApplicationSelectLevelState : ApplicationBaseState
{
	public override IDependency[] dependencies
	{
		get
		{
			return new IDependency[] {
				new GUIDependency(session),
				new ArenaSceneDependency(session)
			};
		}
	}

	SelectLevelView _view;

	public ApplicationSelectLevelState()
	{
	}

	public override void Begin()
	{
		ClearViews();
		MusicHandler.FadeToState(MusicHandler.MusicState.Ambient, 1.0f, 0.3f);
		GameAudio.AudienceState(GameAudio.VolumeState.OFF);

		_view = session.viewmanager.AddToActiveViews<SelectLevelView>();
		_view.SetContent(session.currentPack);

		_view.OnSelectLevel = (int pIndex) => 
		{
			// The view's index is zero-based while level IDs start at 1, so index 0 looks up level
			// 1 of the pack's tournament. An unknown level is only logged.
			LevelSettings xSettings = LevelDatabase.GetLevelByID(session.currentPack.tournamentName, pIndex + 1);

			if (xSettings != null)
			{
				ChangeLevel(xSettings);
			}
			else
			{
				Debug.Log(string.Format("No level at index {0}", pIndex));
			}
		};

		_view.buttonHome.onClick = (SimpleButton pButton) =>
		{
			GoBack();
		};

		_view.ShowButtons();
	}

	void GoBack()
	{
		_view.HideButtons();
		_chain.AddDelay(0.1f);
		_chain.AddAction(() =>
		{
			ChangeState(new ApplicationSelectTeamState());
		});
	}

	public override void Update()
	{
		_chain.Update();

		if (Input.GetKeyUp(KeyCode.Escape))
		{
			GoBack();
		}
	}

	void ChangeLevel(LevelSettings pLevel)
	{
		_view.HideButtons();
		session.ChangeLevel(pLevel);
		ClearViews();

		session.arena.arenaCamera.TransitionToState(ArenaCamera.ArenaCameraTransition.HomeToOverview, () =>
		{
			ChangeState(new ApplicationMatchBeginState());
		});
	}
}
