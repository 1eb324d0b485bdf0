/*
 * Champion screen: with the GUI and arena scenes loaded, Begin shows ChampionView for the current
 * pack, moves the camera, plays champion audio and shows that pack's trophy. The home button or
 * Escape runs GotoHome, which queues a cover-up fade on the chain and then resets the arena and
 * returns to the home state.
 */
using RenvaTra.ApplicationStates;
using UnityEngine;

public class ApplicationChampionState : ApplicationBaseState
{
    public override IDependency[] dependencies
    {
        get
        {
            return new IDependency[]{
                new GUIDependency(session),
                new ArenaSceneDependency(session)
            };
        }
    }

    private ChampionView _view;

    public override void Begin()
    {
        ClearViews();

        _view = session.viewmanager.AddToActiveViews<ChampionView>();
        _view.SetContent(session.currentPack);
        session.arena.arenaCamera.TransitionToState(ArenaCamera.ArenaCameraTransition.CamEndToChampion, null);

        GameAudio.Champions();

        session.arena.ShowTrophy(session.currentPack.index);

        _view.buttonHome.onClick = pButton => GotoHome();
        _view.buttonMusic.onClick = OnClickMusic;
    }
    
    /// <summary>
    /// Hides the trophy and covers the screen. After the view transition plus 0.24 s it restores
    /// the display players, clears the game and fades music to ambient at 0.3 volume over 1 s. It
    /// then snaps the camera and enters home.
    /// </summary>
    private void GotoHome() {
        session.arena.HideTrophy(1.5f);

        _chain.AddAction(delegate {

            ClearViews();
            session.viewmanager.AddToActiveViews<CoverUpView>();
        });
        _chain.WaitUntil(() => !session.viewmanager.IsInTransition());
        _chain.AddDelay(0.24f);
        _chain.AddAction(delegate {
            session.arena.ShowDisplayPlayers();
            session.ClearGame();

            MusicHandler.FadeToState(MusicHandler.MusicState.Ambient, 1f, 0.3f);

            session.arena.arenaCamera.ImmidiateToState(ArenaCamera.ArenaCameraTransition.PresentedByToHome, null);
            ChangeState(new ApplicationHomeState());
        });
    }
        
    public override void Update()
    {
        _chain.Update();
        
        if(Input.GetKeyUp(KeyCode.Escape))
            GotoHome();
    }

    private void OnClickMusic(SimpleButton pButton)
    {
        ApplicationSettings.OpenMusic();
    }
}
