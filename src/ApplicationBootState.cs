/*
 * Boot state whose Begin switches straight to the preload state.
 */
using RenvaTra.ApplicationStates;
using UnityEngine;

class ApplicationBootState : ApplicationBaseState
{
    public override void Begin()
    {
        ChangeState(new ApplicationPreloadState());
    }   
}
