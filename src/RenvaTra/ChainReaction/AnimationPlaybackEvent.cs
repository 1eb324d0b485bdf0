using UnityEngine;

namespace RenvaTra.ChainReaction
{
	public class AnimationPlaybackEvent : IChainReactionEvent
	{
		public enum Direction
		{
			FORWARD,
			BACKWARD
		}

		Animation _animation;
		string _clipName;
		Direction _direction;
		bool _stopOnEnd;
		float _start;
		float _t;

		public AnimationPlaybackEvent(Animation pAnimation, string pClipName, Direction pDirection, bool pStopOnEnd)
		{
			_animation = pAnimation;
			_clipName = pClipName;
			_direction = pDirection;
			_stopOnEnd = pStopOnEnd;
		}

		public ITimeProvider timeProvider { get; set; }

		public void Begin()
		{
			_start = timeProvider.Now();
			_t = 0;
			Sample();
		}

		public void Update()
		{
			float length = _animation[_clipName].length;
			_t = length > 0 ? Mathf.Clamp01((timeProvider.Now() - _start) / length) : 1f;
			Sample();
		}

		public bool CheckComplete()
		{
			return _t >= 1;
		}

		public void End()
		{
			if (_stopOnEnd)
				_animation[_clipName].enabled = false;
		}

		public void SnapToEnd()
		{
			_t = 1;
			Sample();
		}

		void Sample()
		{
			AnimationState state = _animation[_clipName];
			state.enabled = true;
			state.weight = 1;
			state.normalizedTime = _direction == Direction.FORWARD ? _t : 1 - _t;
			_animation.Sample();
		}
	}
}
