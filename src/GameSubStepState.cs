using RenvaTra.ChainReaction;

public abstract class GameSubStepState : GameBaseState
{
	protected ChainReaction _chain = new ChainReaction();

	public override void Update()
	{
		session.CheckForFutureInput();
		_chain.Update();
	}
}
