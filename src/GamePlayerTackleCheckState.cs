public class GamePlayerTackleCheckState : GameCheckTackleBaseState
{
	protected override void CheckTackle()
	{
		Player carrier = session.GetPlayerWithBall();

		if (carrier == null)
			return;

		foreach (var opponent in session.opponents)
		{
			if ((opponent.playerType == PlayerBase.PlayerType.NORMAL || opponent.playerType == PlayerBase.PlayerType.STATIC) && opponent.node == carrier.node)
			{
				TackleNormal(opponent, carrier);
				return;
			}
		}
	}

	protected override GameBaseState NextState()
	{
		return new GameOpponentStepState();
	}
}
