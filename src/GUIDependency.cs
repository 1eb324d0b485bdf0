/*
 * Dependency on the GUI scene: Load adds it additively unless a ViewManager already exists, and
 * the found ViewManager is stored on the session. The language is refreshed the first time that
 * reference goes from null to set.
 */
using UnityEngine;

class GUIDependency : SceneResourceDependency<ViewManager> {

    private ApplicationSession _session;

    public GUIDependency(ApplicationSession pSession)
    {
        _session = pSession;
    }

    protected override void SetResult(ViewManager pResult)
    {
        var didChange = _session.viewmanager == null && pResult != null;
   
        _session.viewmanager = pResult;
        if(didChange)
            _session.RefreshLanguage();
    }

    public override void Load()
    {
        BeginSceneLoad("GUI Scene", true);
    }

    public override bool isLoaded
    {
        get { 
            return _session.viewmanager != null && _session.viewmanager.gameObject.name == "ViewManager";
        }
    }
}
