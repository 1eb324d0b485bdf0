/*
 * Lists every TeamSettings resource for the player to pick from. A pick hides the buttons, stores
 * the team in the session and opens level selection. The home button and Escape hide the buttons
 * and return to the home state after a 0.1 second delay on the chain.
 */
using RenvaTra.ApplicationStates;
using RenvaTra.ProgrammableResource;
using UnityEngine;

public class ApplicationSelectTeamState : ApplicationBaseState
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

	SelectTeamView _view;

	public ApplicationSelectTeamState()
	{
	}

	public override void Begin()
	{
		ClearViews();
		MusicHandler.FadeToState(MusicHandler.MusicState.Ambient, 1.0f, 0.3f);
		GameAudio.AudienceState(GameAudio.VolumeState.OFF);

		_view = session.viewmanager.AddToActiveViews<SelectTeamView>();
		_view.SetContent(PRDatabase.GetAll<TeamSettings>());

		// The team is stored before the state change so that level selection sees it.
		_view.OnSelectTeam = delegate(TeamSettings pTeam)
		{
			_view.HideButtons();
			session.SelectTeam(pTeam);
			ChangeState(new ApplicationSelectLevelState());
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
			ChangeState(new ApplicationHomeState());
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
}
