/*
 * Skips any pack choice: it always takes pack 0, shows its arena, makes it the current pack and
 * moves on to team selection. A missing or locked pack 0 throws an exception instead.
 */
using System;
using RenvaTra.ApplicationStates;

public class ApplicationSelectPackState : ApplicationBaseState
{
	public override IDependency[] dependencies
	{
		get
		{
			return new IDependency[] {
				new GUIDependency(session),
				new ArenaSceneDependency(session),
				new LocaleDependency(session)
			};
		}
	}

	SelectPackView _view;

	public ApplicationSelectPackState()
	{
	}

	public override void Begin()
	{
		LevelPack xPack = LevelDatabase.GetPackByIndex(0);

		if (xPack != null)
		{
			// Unlocked, partly unlocked and completed packs are all handled the same way.
			switch (xPack.state)
			{
				case LevelPack.State.LOCKED: throw new Exception("Pack 0 is locked!");
				case LevelPack.State.UNLOCKED:
				case LevelPack.State.PARTLY_UNLOCKED:
				case LevelPack.State.COMPLETED:
					session.arena.ShowArena(xPack.index);
					session.currentPack = xPack;
					ChangeState(new ApplicationSelectTeamState());
					break;
			}
		}
		else
		{
			throw new Exception("Could not find pack with index 0");
		}
	}
}
