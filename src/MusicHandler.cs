/*
 * Background music with a two-source crossfade: StartMusic builds one MusicWrapper on first use,
 * and the wrapper creates a persistent GameObject whose MusicHandlerInstance calls its Update each
 * frame. Play starts both sources looping, the main one audible and the secondary silent. Update
 * crossfades between them, eases the active source toward a target volume, and keeps the main
 * source inside a sample interval that moves to the queued State at its end. The static
 * FadeToState and SetVolume do nothing before StartMusic.
 */
using UnityEngine;
using RenvaTra.ProgrammableResource;

public static class MusicHandler
{
    public enum MusicState
    {
        None,
        Intro,
        Ambient,
        Winning
    }

    /// <summary>
    /// Owns both audio sources and all fade state; _mainActive marks which source is audible or is
    /// being faded in.
    /// </summary>
    public class MusicWrapper
    {
        /// <summary>
        /// First-time play: Begin intro.
        /// Enqueue State: Will begin state on loop
        /// </summary>
        public MusicState State { get; set; }

        public bool IsPlaying
        {
            get { return _source != null && _source.isPlaying; }
        }

        private bool _mainActive = true;

        private MusicState _playingState;
        private AudioSetting _setting;
        private AudioSource _source;

        private AudioSource _secondarySource;
        private AudioSource ActiveSource
        {
            get
            {
                if (_mainActive)
                    return _source;
                return _secondarySource;
            }
        }
        private LoopInterval _currentInterval;

        private float _fadeTimer;
        private float _fadeDuration = 1;

        private float _delayTimer;

        /// <summary>
        /// Crossfade end points. FadeToState sets the max of the source being faded in, and the
        /// active source's max follows _setVolume once that volume is reached.
        /// </summary>
        private float _mainMaxVolume = 1;
        private float _secondaryMinVolume = 0;

        private float _mainMinVolume = 0;
        private float _secondaryMaxVolume = 1;

        private float _setVolume = 0f;

        private static int StateToClip(MusicState state)
        {
            switch (state)
            {
                case MusicState.Intro: return 0;
                case MusicState.Ambient: return 1;
                case MusicState.Winning: return 3;
                default: return 0;
            }
        }
        /// <summary>
        /// Sample ranges the main source loops within; Intro ends where Ambient starts, so leaving
        /// the intro range continues straight into the ambient one.
        /// </summary>
        private static LoopInterval StateToInterval(MusicState state)
        {
            switch (state)
            {
                case MusicState.Intro: return new LoopInterval(0, 660380);
                case MusicState.Ambient: return new LoopInterval(660380, 2313027);

                case MusicState.None:
                case MusicState.Winning:
                default:
                    return null;
            }
        }

        public MusicWrapper()
        {
            // Both clips come from the AudioSetting named "Music Loop"; Play reads clips 0 and 1
            // from it.
            _setting = PRDatabase.GetFirstAttribute<AudioSetting>(p => p.name == "Music Loop");
            State = MusicState.None;
            _playingState = State;

            var go = new GameObject("MusicHandler");
            GameObject.DontDestroyOnLoad(go);
            var instance = (MusicHandlerInstance)go.AddComponent(typeof(MusicHandlerInstance));
            instance.Music = this;
        }

        public void QueueState(MusicState state)
        {
            State = state;
        }

        /// <summary>
        /// Main starts at 0.5 and secondary at 0. The passed state only picks the first interval;
        /// State is then set to Ambient, so after an Intro pass the loop end moves on to the
        /// Ambient range.
        /// </summary>
        public void Play(MusicState state)
        {
            _source = CreateAudioSourceGameObject();
            _source.clip = _setting.Clips[0];
            _source.volume = 0.5f;
            _setVolume = _source.volume;

            _secondarySource = CreateAudioSourceGameObject();
            _secondarySource.clip = _setting.Clips[1];
            _secondarySource.volume = 0f;

            _playingState = state;
            _currentInterval = StateToInterval(state);

            _source.Play();
            _source.loop = true;

            _secondarySource.Play();
            _secondarySource.loop = true;

            State = MusicState.Ambient;
        }

        public void Stop()
        {
            _source.Stop();
            _secondarySource.Stop();
        }

        private AudioSource CreateAudioSourceGameObject()
        {
            var go = new GameObject("AudioSource");
            go.SetActive(true);
            GameObject.DontDestroyOnLoad(go);
            return go.AddComponent<AudioSource>();
        }

        public void Update()
        {
            if (_source != null && _currentInterval != null)
            {

                // A pending delay from FadeToState holds back both the crossfade and the volume
                // easing.
                if (_delayTimer > 0)
                {
                    _delayTimer -= Time.deltaTime;
                }

                if (_delayTimer <= 0 && _fadeTimer > 0)
                {
                    _fadeTimer -= Time.deltaTime;
                    Mathf.Clamp01(_fadeTimer);

                    // t = _fadeTimer / _fadeDuration runs from 1 to 0. While secondary is fading
                    // in, main goes from its max to its min and secondary from its min to its max.
                    // For example, a 2 s fade with 1 s left gives t = 0.5, so each source is
                    // halfway.
                    if (!_mainActive)
                    {
                        _source.volume = Mathf.Lerp(_mainMinVolume, _mainMaxVolume,
                            _fadeTimer / _fadeDuration);
                        _secondarySource.volume = Mathf.Lerp(_secondaryMaxVolume, _secondaryMinVolume,
                            _fadeTimer / _fadeDuration);
                    }
                    else
                    {
                        _source.volume = Mathf.Lerp(_mainMaxVolume, _mainMinVolume,
                            _fadeTimer / _fadeDuration);
                        _secondarySource.volume = Mathf.Lerp(_secondaryMinVolume, _secondaryMaxVolume,
                            _fadeTimer / _fadeDuration);
                    }
                }
                else if (_delayTimer <= 0 && _setVolume != ActiveSource.volume)
                {
                    if (ActiveSource.volume > _setVolume)
                    {
                        ActiveSource.volume -= Time.deltaTime / (_fadeDuration + 1);
                    } else
                    {
                        ActiveSource.volume += Time.deltaTime / (_fadeDuration + 1);
                    }

                    // Within 0.01 it snaps to the target and records it as that source's max, so
                    // the next crossfade starts from the current level.
                    if (Mathf.Abs(ActiveSource.volume - _setVolume) < 0.01f)
                    {
                        ActiveSource.volume = _setVolume;

                        if (_mainActive)
                        {
                            _mainMaxVolume = _setVolume;
                        } else
                        {
                            _secondaryMaxVolume = _setVolume;
                        }
                    }

                }
            
                // The main source is held inside the interval. Before the start it jumps forward;
                // past the end it takes up a newly queued State's interval and jumps to that
                // start.
                if (_source.timeSamples < _currentInterval.SampleStartTime)
                {
                    _source.timeSamples = _currentInterval.SampleStartTime;
                }
                else if(_source.timeSamples > _currentInterval.SampleEndTime)
                {
                    if (_playingState != State)
                    {
                        _playingState = State;
                        _currentInterval = StateToInterval(State);
                    }
                    _source.timeSamples = _currentInterval.SampleStartTime;

                }

            }
        }

        /// <summary>
        /// Fading to Ambient while main is already active only changes the target volume. Any other
        /// call starts a crossfade toward the other source and flips _mainActive, so two calls in a
        /// row cross back.
        /// </summary>
        public void FadeToState(MusicState state, float time, float volume = 1, float delay = 0)
        {
            if (state == MusicState.Ambient && _mainActive)
            {
                if (volume != _setVolume)
                {
                    SetVolume(volume);
                }

                return;
            }

            _fadeTimer = time;
            _fadeDuration = time;
            _delayTimer = delay;
            if (state == MusicState.Winning)
            {
                // The winning clip on the secondary source is played again after the same delay,
                // so it lines up with the fade.
                _secondarySource.PlayDelayed(delay);
            }

            if (_mainActive)
            {
                _secondaryMaxVolume = volume;

            }
            else
            {
                _mainMaxVolume = volume;
            }

            _setVolume = volume;

            _mainActive = !_mainActive;
        }

        /// <summary>
        /// Ignored while a crossfade is running, so the crossfade's own target stays in place.
        /// </summary>
        public void SetVolume(float volume)
        {
            if (_fadeTimer <= 0)
            {
                _setVolume = volume;
            }
        }
    }
    class LoopInterval
    {
        public readonly int SampleStartTime;
        public readonly int SampleEndTime;

        public LoopInterval(int start, int end)
        {
            SampleStartTime = start;
            SampleEndTime = end;
        }
    }

    private static MusicWrapper _musicWrapper;

    /// <summary>
    /// Creates the wrapper on first use. Each call then runs Play, which makes new audio sources
    /// every time.
    /// </summary>
    public static void StartMusic(MusicState state)
    {
        if (_musicWrapper == null)
            _musicWrapper = new MusicWrapper();
        
        _musicWrapper.Play(state);
    }

    public static void FadeToState(MusicState state, float time, float volume, float delay = 0)
    {
        if (_musicWrapper == null)
            return;
        _musicWrapper.FadeToState(state, time, volume, delay);
    }

    /// <summary>
    /// Set volume for the loop.
    /// </summary>
    public static void SetVolume(float volume)
    {
        if (_musicWrapper == null)
            return;
        _musicWrapper.SetVolume(volume);
    }
}

public class MusicHandlerInstance : MonoBehaviour
{
    public MusicHandler.MusicWrapper Music
    {
        get;
        set;
    }

    protected void Update()
    {
        if (Music == null)
            return;

        Music.Update();
    }
}
