/*
 * Chooses the first real state once the loading graphics are up. After a 0.1 second delay, a start
 * scene that is a playable level is resolved into that level's settings, its pack and a fixed
 * team, followed by the match begin state. Any other scene leads to the presented-by state.
 */
using System;
using RenvaTra.ApplicationStates;
using RenvaTra.ProgrammableResource;

internal class ApplicationPreloadState : ApplicationBaseState
{
	public ApplicationPreloadState()
	{

	}

	public override IDependency[] dependencies
	{
		get
		{
			return new IDependency[] {
				new LoadingGraphicsDependency(session),
			};
		}
	}

	public override void Begin()
	{
		_chain.AddDelay(0.1f);
		_chain.AddAction(() =>
		{
			if (ApplicationScenes.isPlayableLevel(ApplicationPortal.scene))
			{
				LevelSettings xResult = PRDatabase.GetFirstAttribute<LevelSettings>(p => p.name == ApplicationPortal.scene);
				
				if (xResult != null)
				{
					// The pack chosen is the first one whose level with the same ID also has the
					// same name. With no match, currentPack is left unchanged.
					foreach(var xPack in LevelDatabase.GetPacks())
					{
						var xLevel = xPack.GetLevelByID(xResult.levelID);

						if (xLevel != null && xLevel.name == xResult.name){
							session.currentPack = xPack;
							break;
						}
					}

					session.SelectTeam(PRDatabase.GetFirstAttribute<TeamSettings>(p => p.teamShortName == "SWE"));
					session.ChangeLevel(xResult);
				}
				else
				{
					throw new Exception($"Could not find asset for {ApplicationPortal.scene}");
				}

				ChangeState(new ApplicationMatchBeginState());
			}
			else
			{
				ChangeState(new ApplicationPresentedByState());
			}
		});
	}

	public override void Update()
	{
		_chain.Update();
	}

	public override void End()
	{
	}
}
