/*
 * Dependency that loads nothing itself: Load looks up a LoadingView already present, and the
 * dependency is loaded once one is found. Update does nothing, so only another Load call can find
 * it later.
 */
using RenvaTra.ApplicationStates;
using UnityEngine;

class LoadingGraphicsDependency : IDependency {

    private ApplicationSession _session;

    public LoadingGraphicsDependency(ApplicationSession pSession)
    {
        _session = pSession;
    }

    public void Load()
    {
        _session.loadingView = GameObject.FindObjectOfType<LoadingView>();
    }

    public void Update()
    {
    }

    public bool isLoaded
    {
        get { 
            return _session.loadingView != null;
        }
    }
}
