public class GameOpponentStepState : GameSubStepState
{
	public override void Begin()
	{
		foreach (var opponent in session.opponents)
			opponent.Step(null);

		foreach (var opponent in session.opponents)
			opponent.EnumerableStep(_chain);

		_chain.AddAction(() => ChangeState(new GameOpponentTackleCheckState()));
	}
}
