public class GameOpponentTackleCheckState : GamePlayerTackleCheckState
{
	protected override void CheckTackle()
	{
		foreach (var opponent in session.opponents)
		{
			if (opponent.canTackle)
			{
				TackleTurret(opponent, session.GetPlayerWithBall());
				return;
			}
		}

		base.CheckTackle();
	}

	protected override GameBaseState NextState()
	{
		return new GameInputState();
	}
}
