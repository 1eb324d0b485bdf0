public class GamePlayerStepState : GameSubStepState
{
	bool _kicked = true;

	public override void Begin()
	{
		foreach (var player in session.players)
		{
			if (player.action == PlayerBase.State.SHOOT)
			{
				_kicked = false;
				player.OnBallShot = () => _kicked = true;
			}

			_chain.AddEnumerable(player.EnumerableStep());
		}

		_chain.WaitUntil(() => _kicked);
		_chain.AddAction(() => ChangeState(new GamePlayerTackleCheckState()));
	}
}
