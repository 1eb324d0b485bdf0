// Stand-in for UnityEngine's legacy Animation (Unity 4): clips that play for their length and then pose the transform and camera at their end.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AnimationClip : Object
	{
		public float length;
		public Vector3? position, eulerAngles;
		public float? fieldOfView;

		internal void ApplyEnd(GameObject pObject)
		{
			if (position.HasValue) pObject.transform.localPosition = position.Value;
			if (eulerAngles.HasValue) pObject.transform.localRotation = Quaternion.Euler(eulerAngles.Value);
			Camera c = pObject.GetComponent<Camera>();
			if (fieldOfView.HasValue && c != null) c.fieldOfView = fieldOfView.Value;
		}
	}

	[Serializable]
	public sealed class AnimationState
	{
		[SerializeField] internal AnimationClip _clip;
		float _normalized;

		public string name;
		public bool enabled;
		public float weight;

		public float length { get { return _clip.length; } }
		public float time { get { return _normalized * length; } set { _normalized = length > 0 ? value / length : value > 0 ? 1 : 0; } }
		public float normalizedTime { get { return _normalized; } set { _normalized = value; } }
	}

	public sealed class Animation : Behaviour, IEnumerable
	{
		[SerializeField] List<AnimationState> _states = new List<AnimationState>();
		int _playFrame = -1;

		public void AddClip(AnimationClip pClip, string pName)
		{
			_states.RemoveAll(s => s.name == pName);
			_states.Add(new AnimationState { name = pName, _clip = pClip });
		}

		public AnimationClip GetClip(string pName) { AnimationState s = this[pName]; return s != null ? s._clip : null; }
		public AnimationState this[string pName] { get { return _states.Find(s => s.name == pName); } }
		public bool isPlaying { get { return _states.Exists(s => s.enabled); } }
		public IEnumerator GetEnumerator() { return _states.GetEnumerator(); }

		public bool Play(string pName)
		{
			AnimationState state = this[pName];
			if (state == null) return false;
			Stop();
			state.enabled = true;
			state.weight = 1;
			_playFrame = Time._frames;
			return true;
		}

		public void Stop()
		{
			foreach (AnimationState s in _states) s.enabled = false;
			Rewind();
		}

		public void Rewind() { foreach (AnimationState s in _states) s.normalizedTime = 0; }

		public void Sample()
		{
			foreach (AnimationState s in _states)
				if (s.enabled && s.normalizedTime >= 1) s._clip.ApplyEnd(_gameObject);
		}

		internal override void Tick(float pDeltaTime)
		{
			if (_playFrame == Time._frames) return;
			foreach (AnimationState s in _states)
			{
				if (!s.enabled) continue;
				s.time += pDeltaTime;
				if (s.length > 0 && s.normalizedTime < 1) continue;
				s._clip.ApplyEnd(_gameObject);
				s.enabled = false;
				s.normalizedTime = 0;
			}
		}
	}
}
