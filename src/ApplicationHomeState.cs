/*
 * Home screen: Begin snaps the camera to the home position, turns audience audio off and shows
 * HomeView with play, music and language buttons. It also queues showing trophy 0 once the view
 * reports SHOWING. Play leaves for pack selection, while the language button fades out, toggles
 * the language and enters a fresh home state so the view is rebuilt. Update advances the chain and
 * handles the trophy keys and quit.
 */
using RenvaTra.ApplicationStates;
using RenvaTra.ChainReaction;
using RenvaTra.ProgrammableResource;
using UnityEngine;

public class ApplicationHomeState : ApplicationBaseState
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
        ClearViews();

        session.arena.arenaCamera.ImmidiateToState(ArenaCamera.ArenaCameraTransition.PresentedByToHome, null);

        GameAudio.AudienceState(GameAudio.VolumeState.OFF);

        var view = session.viewmanager.AddToActiveViews<HomeView>();

        // The language button shows the sprite of the first LocaleSetting whose language is not
        // the current one.
        view.SetLanguageSprite(PRDatabase.GetFirstAttribute<LocaleSetting>(p => p.language != session.locale.language).sprite);

        view.buttonPlay.onClick = OnClickPlay;
        view.buttonMusic.onClick = OnClickMusic;
        view.buttonLanguageSwap.onClick = OnClickLanguage;

        _chain.WaitUntil(() => view.state == View.State.SHOWING);
        _chain.AddAction(() => session.arena.ShowTrophy(0));
    }

    public override void End()
    {
      
    }

    private void OnClickLanguage(SimpleButton pButton)
    {
        FadeToBlack(() =>
        {
            session.arena.HideTrophy(0);

            // Chinese switches to English; any other language switches to Chinese.
            if(session.locale.language == ApplicationLanguages.Languages.CHINESE)
                session.ChangeLanguage(ApplicationLanguages.Languages.ENGLISH);
            else
                session.ChangeLanguage(ApplicationLanguages.Languages.CHINESE);

            ChangeState(new ApplicationHomeState());
        }, 1f);
    }

    private void OnClickPlay(SimpleButton pButton)
    {
        ClearViews();
        session.arena.HideDisplayPlayers();

        // Music is lowered to 0.3 before leaving; MusicHandler ignores this while a crossfade is
        // running.
        MusicHandler.SetVolume(0.3f);

        session.arena.HideTrophy(1.5f);
        ChangeState(new ApplicationSelectPackState());
    }

    private void OnClickMusic(SimpleButton pButton)
    {
        ApplicationSettings.OpenMusic();
    }

    public override void Update()
    {
        _chain.Update();
        
        if(Input.GetKeyUp(KeyCode.Alpha1))
            session.arena.ShowTrophy(0);

        if(Input.GetKeyUp(KeyCode.Alpha2))
            session.arena.ShowTrophy(1);

        if(Input.GetKeyUp(KeyCode.DownArrow))
            session.arena.HideTrophy(1.5f);

        if(Input.GetKeyUp(KeyCode.Escape))
            Application.Quit();
    }
}
