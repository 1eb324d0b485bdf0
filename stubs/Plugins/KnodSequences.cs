// Stand-in for the KnodSequences animation plug-in: a sequence is a timed span (length seconds) with no pose; Play calls back when it has passed.
using System;
using UnityEngine;

namespace KnodSequences
{
	public class KnodSequencePlayer : MonoBehaviour
	{
		public float length = 0.25f;

		float _time;
		bool _playing;
		Action _onComplete;

		public void Play(Action pOnComplete)
		{
			_time = 0f;
			_playing = true;
			_onComplete = pOnComplete;
		}

		public void Stop()
		{
			_playing = false;
			_onComplete = null;
		}

		public void SampleStart()
		{
			Stop();
			_time = 0f;
		}

		public void SampleEnd()
		{
			Stop();
			_time = length;
		}

		void Update()
		{
			if (!_playing)
				return;
			_time += Time.deltaTime;
			if (_time < length)
				return;
			Action xOnComplete = _onComplete;
			Stop();
			if (xOnComplete != null)
				xOnComplete();
		}
	}
}
