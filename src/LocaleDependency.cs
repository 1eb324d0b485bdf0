/*
 * Dependency on localized text: Load asks the globalizer for the session's language code unless it
 * is already active. isLoaded stays false until the globalizer reports that language as current
 * and ready.
 */
using RenvaTra.ApplicationStates;
using UnityEngine;

class LocaleDependency : IDependency {

    private ApplicationSession _session;

    public LocaleDependency(ApplicationSession pSession)
    {
        _session = pSession;
    }

    public void Load()
    {
        if(isLoaded)
            return;

        ApplicationGlobalizer.LoadLanguage(_session.locale.languageCode, () => { });
    }

    public void Update()
    {
    }

    public bool isLoaded
    {
        get { 
            return _session.locale != null && _session.locale.languageCode == ApplicationGlobalizer.currentLanguage && ApplicationGlobalizer.isReady;
        }
    }
}
