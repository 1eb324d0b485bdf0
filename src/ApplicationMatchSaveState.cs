/// <summary>
/// Saves the session on entry, then moves straight on to the match-end screen.
/// </summary>
internal class ApplicationMatchSaveState : ApplicationBaseState
{
	public ApplicationMatchSaveState()
	{

	}

	public override void Begin()
	{
		session.Save();
		ChangeState(new ApplicationMatchEndState());
	}
}
