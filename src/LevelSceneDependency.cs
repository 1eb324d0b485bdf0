/*
 * Dependency on a level scene: Load adds the named scene additively unless a GameRunner is already
 * found, and stores the GameRunner on the session. It counts as loaded only when the current
 * level's scene id matches this scene.
 */
using RenvaTra.ApplicationStates;
using UnityEngine;

class LevelSceneDependency : SceneResourceDependency<GameRunner>
{
    private ApplicationSession _session;
    private string _scene;

    public LevelSceneDependency(ApplicationSession pSession, string pScene)
    {
        _session = pSession;
        _scene = pScene;
    }

    protected override void SetResult(GameRunner pResult)
    {
        _session.game = pResult;
    }

    public override void Load()
    {
        BeginSceneLoad(_scene, true);
    }

    public override bool isLoaded
    {
        get { 
            return _session.game != null && _session.currentLevel.sceneID == _scene;
        }
    }
}
