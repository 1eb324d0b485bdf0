/*
 * Plays the game's sound effects and looping background sounds through a static facade. Each
 * public call lazily builds one AudioWrapper per sound name, keeps it in its own static field and
 * reuses it on later calls. A wrapper looks up its AudioSetting by name once, and each Play stores
 * the source it gets back, which Fade and isPlaying then act on. The music and audience loops are
 * started only when not already playing and are then faded to a target level, so repeated volume
 * calls retarget the fade instead of restarting the clip.
 */
using RenvaTra.ProgrammableResource;
using RenvaTra.Audio;
using UnityEngine;

public static class GameAudio
{
    /// <summary>
    /// Holds one named sound setting and the source from its latest Play. Fade needs a prior Play,
    /// because _source is null until then.
    /// </summary>
    private class AudioWrapper
    {
        protected AudioSetting _setting;

        protected AudioSource _source;

        protected AudioFade _fade;

        public AudioWrapper(string pId)
        {
            // Takes the first AudioSetting whose name equals pId. The lookup runs once per
            // wrapper, and later plays reuse the result.
            _setting = RenvaTra.ProgrammableResource.PRDatabase.GetFirstAttribute<AudioSetting>((p) =>
            {
                return p.name == pId;
            });
        }

        public void Play(float pDelay = 0f, float pVolume = 1f, bool pLoop = false)
        {
            // Each call replaces _source, so Fade and isPlaying follow only the most recent
            // playback.
            _source = _setting.Play(pDelay, pVolume);
            _source.loop = pLoop;
        }

        public void Fade(float pVolume, float pDuration)
        {
            _source.gameObject.GetOrAddComponent<AudioFade>().FadeTo(pVolume, pDuration);
        }

        public bool isPlaying
        {
            get
            {
                // This is false before the first Play as well as after the clip stops, which is
                // what makes Music and Audience start the loop on their first call.
                return _source != null && _source.isPlaying;
            }
        }
    }

    private static AudioWrapper _audioTackle, _audioShortPass, _audioLongPass, _audioMove, _audioShoot,
                                 _audioCheering, _audioMoveWithBall, _audioMusic, _audioAudience, _audioRefereeGoal, _audioReferee,
                                 _audioSuperShot, _audioChampions;

    public static void Cheering()
    {
        _audioCheering = CreateOrSelectAudio(_audioCheering, "Cheering");
        _audioCheering.Play();
    }

    /// <summary>
    /// Builds the wrapper only on first use. Callers assign the result back to their field, so
    /// later calls return the same instance.
    /// </summary>
    private static AudioWrapper CreateOrSelectAudio(AudioWrapper pAudio, string pName)
    {
        if (pAudio == null)
            pAudio = new AudioWrapper(pName);

        return pAudio;
    }

    public enum VolumeState
    {
        OFF, LOW, MAX,
    }

    public static void MusicVolume(VolumeState pState)
    {
        switch (pState)
        {
            case VolumeState.OFF: Music(0f); break;
            case VolumeState.LOW: Music(0.2f); break;
            case VolumeState.MAX: Music(1f); break;
        }
    }

    private static void Music(float pVolume, float pDuration = 2f)
    {
        if (_audioMusic == null)
            _audioMusic = CreateOrSelectAudio(_audioMusic, "Music Loop");

        // The loop starts at full volume, then the fade below brings it to the requested level
        // over two seconds; for example, LOW ends at 0.2.
        if (!_audioMusic.isPlaying)
            _audioMusic.Play(0f, 1f, true);

        _audioMusic.Fade(pVolume, pDuration);
    }

    public static void AudienceState(VolumeState pState)
    {
        switch (pState)
        {
            case VolumeState.OFF: Audience(0f); break;
            case VolumeState.LOW: Audience(0.3f); break;
            case VolumeState.MAX: Audience(0.3f); break;
        }
    }

    private static void Audience(float pVolume, float pDuration = 2f)
    {
        _audioAudience = CreateOrSelectAudio(_audioAudience, "Audience");

        // The loop starts silent and fades in, so LOW and MAX both rise from 0 to 0.3 over two
        // seconds, while OFF fades a running loop down to 0.
        if (!_audioAudience.isPlaying)
            _audioAudience.Play(0f, 0f, true);

        _audioAudience.Fade(pVolume, pDuration);
    }

    public static void Referee(float pDelay = 0f)
    {
        _audioReferee = CreateOrSelectAudio(_audioReferee, "Referee");

        _audioReferee.Play(pDelay);
    }

    public static void RefereeGoal(float pDelay = 0f)
    {
        _audioRefereeGoal = CreateOrSelectAudio(_audioRefereeGoal, "RefereeGoal");

        _audioRefereeGoal.Play(pDelay);
    }

    public static void Tackle()
    {
        _audioTackle = CreateOrSelectAudio(_audioTackle, "Tackle");

        _audioTackle.Play();
    }

    /// <summary>
    /// Tackling and being tackled share the one Tackle sound and wrapper.
    /// </summary>
    public static void RecieveTackle()
    {
        Tackle();
    }

    public static void ShortPass()
    {
        _audioShortPass = CreateOrSelectAudio(_audioShortPass, "ShortPass");

        _audioShortPass.Play();
    }

    public static void LongPass()
    {
        _audioLongPass = CreateOrSelectAudio(_audioLongPass, "LongPass");

        _audioLongPass.Play();
    }

    public static void Shoot()
    {
        _audioShoot = CreateOrSelectAudio(_audioShoot, "Shoot");

        _audioShoot.Play();
    }

    public static void Move()
    {
        _audioMove = CreateOrSelectAudio(_audioMove, "Move");

        _audioMove.Play();
    }

    public static void MoveWithBall()
    {
        _audioMoveWithBall = CreateOrSelectAudio(_audioMoveWithBall, "MoveWithBall");

        _audioMoveWithBall.Play();
    }

    public static void Blocked()
    {

    }

    public static void SuperShot()
    {
        _audioSuperShot = CreateOrSelectAudio(_audioSuperShot, "SuperShot");
        _audioSuperShot.Play();
    }

    public static void Champions()
    {
        _audioChampions = CreateOrSelectAudio(_audioChampions, "Champions");
        _audioChampions.Play();
    }
}
