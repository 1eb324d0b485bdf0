/*
 * Base for game states: it gives each state a settable GameSession, plus empty Begin, End, Update
 * and gizmo hooks that subclasses override.
 */
using UnityEngine;
using RenvaTra.ApplicationStates;

public class GameBaseState : ApplicationState
{
    #region Properties
    public GameSession session
    {
        get;
        set;
    }
    #endregion

    #region Events
    public override void Begin() {}
    public override void End() {}
    public override void Update() {}

    public virtual void OnDrawGizmos() {}
    #endregion
}
