/*
 * Match intro: Begin resets the fail count, clears the previous game, shows MatchStartView for the
 * current level and applies home or away materials. Continuing comes either from the view or from
 * a 4-second fallback on the chain, and may show a tutorial popup first. ContinueToMatch then
 * hides the display players and moves the camera. The play state starts only when that camera
 * transition completes.
 */
using RenvaTra.ApplicationStates;
using RenvaTra.ChainReaction;
using UnityEngine;

public class ApplicationMatchBeginState : ApplicationBaseState
{
    public override IDependency[] dependencies
    {
        get
        {
            return new IDependency[]
            {
                new LocaleDependency(session),
                new GUIDependency(session),
                new ArenaSceneDependency(session)
            };
        }
    }

    public override void Begin()
    {
        session.currentLevelFails = 0;

        session.ClearGame();

        ClearViews();

        var view = session.viewmanager.AddToActiveViews<MatchStartView>();
        view.SetData(session.currentLevel);
        view.OnContinue = ()=>ContinueToTutorialCheck();


        session.currentLevel.SetMaterials(session.isHomeTeam);

        // make sure continue eventually happens
        _chain.Clear();
        _chain.AddDelay(4);
        _chain.AddAction(ContinueToTutorialCheck);
    }






    private void ContinueToTutorialCheck() {
        // Clearing the chain stops the 4-second fallback from running this again after the view
        // has already continued.
        _chain.Clear();

        if(session.currentLevel.hasTutorial) {
            ClearViews();
            var genericPopupView = session.viewmanager.AddToActiveViews<GenericPopupView>();

            // Each listed tutorial kind shows its own instruction key, and the popup's callback
            // starts the match; a level without a tutorial goes straight on.
            switch(session.currentLevel.tutorial) {
                case LevelSettings.Tutorial.PASS:
                    genericPopupView.ShowInstructions("Pass", ()=>ContinueToMatch());
                    break;
                case LevelSettings.Tutorial.SHOOT:
                    genericPopupView.ShowInstructions("Shoot", () => ContinueToMatch());
                    break;
                case LevelSettings.Tutorial.TOGGLE:
                    genericPopupView.ShowInstructions("Toggle", () => ContinueToMatch());
                    break;
                case LevelSettings.Tutorial.DRIBBLER:
                    genericPopupView.ShowInstructions("Dribbler", () => ContinueToMatch());
                    break;
                case LevelSettings.Tutorial.BLOCKER:
                    genericPopupView.ShowInstructions("Blocker", () => ContinueToMatch());
                    break;
                case LevelSettings.Tutorial.TURRET:
                    genericPopupView.ShowInstructions("Turret", () => ContinueToMatch());
                    break;
            }
            
        } else {
            ContinueToMatch();
        }
    }

    private void ContinueToMatch() {
        ClearViews();
        session.arena.DisplayPlayersSetActive(false);

        // The state change is the transition's completion callback, so play begins only after the
        // camera reaches the game view.
        session.arena.arenaCamera.TransitionToState(ArenaCamera.ArenaCameraTransition.OverviewToGame, ()=> ChangeState(new ApplicationMatchPlayState()));
    }

    public override void Update()
    {
        _chain.Update();
    }
}
