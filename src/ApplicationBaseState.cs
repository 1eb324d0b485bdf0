/*
 * Base for the application states: it has no dependencies and empty Begin, End and Update, plus a
 * per-state ChainReaction and helpers for views and localized text. Queued chain steps run only
 * when a subclass calls _chain.Update() from its own Update.
 */
using RenvaTra.ApplicationStates;
using RenvaTra.ChainReaction;
using RenvaTra.ProgrammableResource;
using System;
using UnityEngine;

public class ApplicationBaseState : ApplicationDependencyState
{
    public ApplicationSession session;
    protected ChainReaction _chain = new ChainReaction();
    

    public override IDependency[] dependencies
    {
        get
        {
            return new IDependency[0];
        }
    }

    public override void Begin()
    {

    }

    public override void End()
    {
    }


    public override void Update()
    {
    }


    protected void ClearViews() {
        session.viewmanager.RemoveAllActiveViews();
    }

    /// <summary>
    /// Queues four steps: clear views and add CoverUpView, wait for the view transition to end,
    /// wait pDelay seconds, then call pOnComplete.
    /// </summary>
    protected void FadeToBlack(Action pOnComplete, float pDelay = 0.14f) {
        _chain.AddAction(delegate {
            ClearViews();
            session.viewmanager.AddToActiveViews<CoverUpView>();
        });
        _chain.WaitUntil(() => !session.viewmanager.IsInTransition());
        _chain.AddDelay(pDelay);
        _chain.AddAction(pOnComplete);
    }

    protected string GetText(string pKey) {
        return ApplicationGlobalizer.GetString(pKey);
    }
}
