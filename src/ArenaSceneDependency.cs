/*
 * Loads the arena scene for states that need it and stores the loaded Arena in the session. It
 * counts as loaded whenever session.arena is set.
 */
using RenvaTra.ApplicationStates;

class ArenaSceneDependency : SceneResourceDependency<Arena>
{
	ApplicationSession _session;

	public ArenaSceneDependency(ApplicationSession pSession)
	{
		_session = pSession;
	}

	protected override void SetResult(Arena pResult)
	{
		_session.arena = pResult;
	}

	public override void Load()
	{
		BeginSceneLoad("Arena Scene", true);
	}

	public override bool isLoaded
	{
		get
		{
			return _session.arena != null;
		}
	}
}
