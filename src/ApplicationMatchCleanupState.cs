/*
 * Pass-through state that clears the finished game in Begin and then hands control to the state
 * given to its constructor.
 */
using RenvaTra.ApplicationStates;
using UnityEngine;

public class ApplicationMatchCleanupState : ApplicationBaseState
{
    private ApplicationBaseState _nextState;

    public ApplicationMatchCleanupState(ApplicationBaseState pState)
    {
        _nextState = pState;
    }

    public override void Begin()
    {
        session.ClearGame();

        ChangeState(_nextState);
    }
}
