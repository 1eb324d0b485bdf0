/*
 * Plays the intro: starts intro music and shows the presented-by view, then waits until the view
 * manager has finished transitioning, plus half a second. It then clears views, shows the display
 * players and moves the arena camera to home, entering the home state only when that camera
 * transition completes.
 */
using RenvaTra.ApplicationStates;

public class ApplicationPresentedByState : ApplicationBaseState
{
	public override IDependency[] dependencies
	{
		get
		{
			return new IDependency[] {
				new LocaleDependency(session),
				new GUIDependency(session),
				new ArenaSceneDependency(session)
			};
		}
	}

	public ApplicationPresentedByState()
	{
	}

	public override void Begin()
	{
		ClearViews();
		MusicHandler.StartMusic(MusicHandler.MusicState.Intro);

		session.viewmanager.AddToActiveViews<PresentedByView>();

		_chain.WaitUntil(() => !session.viewmanager.IsInTransition());
		_chain.AddDelay(0.5f);
		_chain.AddAction(() =>
		{
			ClearViews();

			session.arena.ShowDisplayPlayers();

			session.arena.arenaCamera.TransitionToState(ArenaCamera.ArenaCameraTransition.PresentedByToHome, () =>
			{
				ChangeState(new ApplicationHomeState());
			});

		});
	}

	public override void Update()
	{
		_chain.Update();

	}
}
