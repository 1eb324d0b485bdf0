/*
 * Drives camera clips in two ways. Play hands the clip to the legacy Animation component, and
 * Update reports completion once that component stops. AnimateToClipEnd samples the clip's last
 * frame to record a target pose, then restores the start pose. Update then eases position,
 * rotation and field of view to that target itself over the clip length. isPlaying is set by each
 * start method and cleared when completion fires or by Reset, so Update must be called every
 * frame.
 */
using System;
using UnityEngine;
using RenvaTra.InCommon;

public class ArenaCameraAnimationHandler
{
	private enum AnimationType
	{
		Automatic,
		Manual
	}
	
	AnimationType _activeAnimationType;
	
	Animation _animation;
	bool _prevAnimationPlay;
	
	Camera _camera;
	
	Vector3 _fromPosition;
	Quaternion _fromRotation;
	float _fromFov;
	
	Vector3 _toPosition;
	Quaternion _toRotation;
	float _toFov;
	
	float _duration;
	float _time;
	
	Action _onAnimationComplete;

    public bool isPlaying { get; private set; }
	
	public ArenaCameraAnimationHandler(Animation animation, Camera camera)
	{
		_animation = animation;
		_animation.enabled = true;
		
		_camera = camera;
	}
	
	public void Update()
	{
		switch(_activeAnimationType)
		{
		case AnimationType.Automatic:
			// Completion fires on the first Update that finds the component stopped after it was
			// seen playing.
			if (!_animation.isPlaying && _prevAnimationPlay)
			{
				InvokeOnAnimationComplete();
			}
			_prevAnimationPlay = _animation.isPlaying;
			break;
		case AnimationType.Manual:
			if (_time < 1)
			{
				// Example: a 2 s clip at 60 frames per second advances _time by about 0.0083 per
				// frame, about 120 frames in all. Completion fires on the Update after _time
				// reaches 1.
				_time += Time.deltaTime / _duration;
				
				_camera.transform.position = Vector3.Lerp(_fromPosition, _toPosition, Mathfx.Hermite(0, 1, _time));
				_camera.transform.rotation = Quaternion.Lerp(_fromRotation, _toRotation, Mathfx.Hermite(0, 1, _time));
				_camera.fieldOfView = Mathf.Lerp(_fromFov, _toFov, Mathfx.Hermite(0, 1, _time));
			}
			else
			{
				InvokeOnAnimationComplete();
			}
			break;
		}
	}

    void InvokeOnAnimationComplete()
    {
        // The callback is cleared after it runs, so the repeated calls from the Manual branch fire
        // it at most once.
        if (_onAnimationComplete != null)
        {
            _onAnimationComplete();
            _onAnimationComplete = null;
        }

        isPlaying = false;
    }

    public void Play(string clip, Action onComplete)
    {
        if (_animation.GetClip(clip) != null)
        {
            isPlaying = true;
            _animation.Play(clip);
            
            _activeAnimationType = AnimationType.Automatic;
            _onAnimationComplete = onComplete;
        }
    }

    public void Reset()
    {
        if (_animation.isPlaying)
        {
            _animation.Stop();
            _animation.Rewind();
        }
        isPlaying = false;
        _time = 0;
        _activeAnimationType = AnimationType.Automatic;
    }

    public void ImmidiateTransition(string clip, Action onComplete)
    {
        isPlaying = true;

        // Sampling at normalized time 1 with full weight poses the camera at the clip's end. The
        // state is then disabled and the animation rewound.
        AnimationState state = _animation[clip];
        state.normalizedTime = 1;
        state.enabled = true;
        state.weight = 1;
        
        _animation.Sample();
        
        state.enabled = false;
        _animation.Rewind();

        _onAnimationComplete = onComplete;
        InvokeOnAnimationComplete();
    }

    public void AnimateToClipEnd(string clip, Action onComplete)
    {
        isPlaying = true;

        _fromPosition = _camera.transform.position;
        _fromRotation = _camera.transform.rotation;
        _fromFov = _camera.fieldOfView;
        
        AnimationState state = _animation[clip];
        state.normalizedTime = 1;
        state.enabled = true;
        state.weight = 1;
        
        _animation.Sample();
        _duration = state.length;
        
        state.enabled = false;
        
        _toPosition = _camera.transform.position;
        _toRotation = _camera.transform.rotation;
        _toFov = _camera.fieldOfView;
        
        // Restoring the start pose leaves the easing in Update as the only visible motion.
        _camera.transform.position = _fromPosition;
        _camera.transform.rotation = _fromRotation;
        
        _camera.fieldOfView = _fromFov;

        _time = 0;
        
        _activeAnimationType = AnimationType.Manual;
        _onAnimationComplete = onComplete;
    }
}
