using System;
using UnityEngine;

namespace RenvaTra.ChainReaction
{
	public class ChainReactionLerpEvent<T> : IChainReactionEvent
	{
		public Action<T> OnChange;

		T _from;
		T _to;
		float _duration;
		Func<T, T, float, T> _lerp;
		float _start;
		float _t;

		public ChainReactionLerpEvent(T pFrom, T pTo, float pDuration, Func<T, T, float, T> pLerp, Action<T> pOnChange = null)
		{
			_from = pFrom;
			_to = pTo;
			_duration = pDuration;
			_lerp = pLerp;
			OnChange = pOnChange;
		}

		public ITimeProvider timeProvider { get; set; }

		public void Begin()
		{
			_start = timeProvider.Now();
			_t = 0;
		}

		public void Update()
		{
			_t = _duration > 0 ? Mathf.Clamp01((timeProvider.Now() - _start) / _duration) : 1f;
			if (OnChange != null)
				OnChange(_t >= 1 ? _to : _lerp(_from, _to, _t));
		}

		public bool CheckComplete()
		{
			return _t >= 1;
		}

		public void End()
		{
		}
	}
}
