/// <summary>
/// After a half-second delay on the chain, switches to pack selection. End clears the chain and
/// sets it to null.
/// </summary>
public class ApplicationRefreshPackState : ApplicationBaseState
{
	public ApplicationRefreshPackState()
	{
	}

	public override void Begin()
	{
		_chain.AddDelay(0.5f);
		_chain.AddAction(() =>
		{
			ChangeState(new ApplicationSelectPackState());
		});
	}

	public override void End()
	{
		_chain.Clear();
		_chain = null;
	}

	public override void Update()
	{
		_chain.Update();
	}
}
