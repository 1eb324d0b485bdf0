public class GameOverState : GameSubStepState
{
	public override void Begin()
	{
		session.OnGameChangeInteraction(false);

		if (session.levelFail)
		{
			session.OnGameFail();
			return;
		}

		_chain.WaitUntil(() => session.ball.action == Ball.State.WAIT);
		_chain.AddAction(() =>
		{
			GameAudio.RefereeGoal();
			GameAudio.Cheering();

			if (session.OnGameScoreBegin != null)
				session.OnGameScoreBegin();

			session.camera.TransitionToState(ArenaCamera.ArenaCameraTransition.GameToEnd, () =>
			{
				session.OnGameScore();
				session.OnGameSuccess();
			});
		});
	}
}
