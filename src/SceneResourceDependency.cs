/*
 * Base for dependencies that come from a scene object of type T. BeginSceneLoad first looks for an
 * existing T and starts an async load, additive or replacing, only if the subclass's isLoaded is
 * still false. Update waits for the load, searches for T again, hands it to SetResult and logs the
 * scene name if isLoaded stays false.
 */
using RenvaTra.ApplicationStates;
using UnityEngine;

public abstract class SceneResourceDependency<T> : IDependency where T : Component {

    const int WAIT_FOR_FRAMES = 0;

    private AsyncOperation _loadOperation;
    private int _frameCounter;
    private string _scene = string.Empty;

    protected abstract void SetResult(T pResult);
    public abstract void Load();
    public abstract bool isLoaded { get; }

    public void Update()
    {
        if (_loadOperation == null || !_loadOperation.isDone)
            return;

        // WAIT_FOR_FRAMES is 0, so the search runs on the first Update after the load is done;
        // from then on, every later Update repeats it.
        if (_frameCounter-- > 0)
            return;
       
        SetResult(GameObject.FindObjectOfType(typeof(T)) as T);
        if (!isLoaded)
        {
            Debug.LogError("Could not find resource " + typeof(T).Name + " in scene " + _scene);
        }
    }

    protected void BeginSceneLoad(string pScene, bool pAdditive)
    {
        SetResult(GameObject.FindObjectOfType(typeof(T)) as T);
        if (isLoaded)
            return;

        _frameCounter = WAIT_FOR_FRAMES;
        if (pAdditive)
        {
            _loadOperation = Application.LoadLevelAdditiveAsync((_scene = pScene));
        }
        else
        {
            _loadOperation = Application.LoadLevelAsync((_scene = pScene));
        }

    }
}
