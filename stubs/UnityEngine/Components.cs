// Stand-in for UnityEngine's components (Unity 4): Component, Behaviour, MonoBehaviour with coroutines, Camera, Renderer, LineRenderer, Material, colliders, Animator.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject _gameObject;
		internal bool _awoken, _on, _started, _queued;

		public GameObject gameObject { get { return _gameObject; } }
		public Transform transform { get { return _gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public T GetComponent<T>() where T : Component { return _gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : Component { return _gameObject.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return _gameObject.GetComponentsInChildren<T>(); }

		internal virtual void Tick(float pDeltaTime) { }
	}

	public class Behaviour : Component
	{
		[SerializeField] bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set { if (_enabled == value) return; _enabled = value; Host.Refresh(this); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal List<Coroutine> _routines;

		public Coroutine StartCoroutine(IEnumerator pRoutine)
		{
			Coroutine c = new Coroutine(this, pRoutine);
			(_routines = _routines ?? new List<Coroutine>()).Add(c);
			c.Step();
			return c;
		}

		internal void RunRoutines()
		{
			if (_routines == null) return;
			foreach (Coroutine c in _routines.ToArray())
			{
				if (_destroyed || !_gameObject.activeInHierarchy) return;
				if (!c._done && c.ready) c.Step();
			}
			if (_routines != null) _routines.RemoveAll(c => c._done);
		}
	}

	public sealed class Coroutine
	{
		MonoBehaviour _owner;
		IEnumerator _routine;
		object _wait;
		int _frame;
		Coroutine _waiter;
		internal bool _done;

		internal Coroutine(MonoBehaviour pOwner, IEnumerator pRoutine) { _owner = pOwner; _routine = pRoutine; }

		internal bool ready { get { Coroutine c = _wait as Coroutine; return c != null ? c._done : Time._frames > _frame; } }

		internal void Step()
		{
			try
			{
				if (_routine.MoveNext())
				{
					_wait = _routine.Current;
					_frame = Time._frames;
					if (_wait is Coroutine) ((Coroutine)_wait)._waiter = this;
					return;
				}
			}
			catch (Exception e) { Debug.LogError(e); }
			_done = true;
			if (_waiter != null && !_waiter._done && !_waiter._owner._destroyed && _waiter._owner._gameObject.activeInHierarchy) _waiter.Step();
		}
	}

	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public static Camera main { get { return Host.mainCamera != null ? Host.mainCamera : null; } }

		Vector3 View(Vector3 pScreen)
		{
			float h = MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			return new Vector3((2 * pScreen.x / Screen.width - 1) * h * Screen.width / Screen.height, (2 * pScreen.y / Screen.height - 1) * h, 1);
		}

		public Ray ScreenPointToRay(Vector3 pScreen)
		{
			Vector3 d = transform.rotation * View(pScreen);
			return new Ray(transform.position + d * 0.3f, d);
		}

		public Vector3 ScreenToWorldPoint(Vector3 pScreen) { return transform.position + transform.rotation * (View(pScreen) * pScreen.z); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material() };
	}

	public sealed class LineRenderer : Renderer
	{
		Vector3[] _positions = new Vector3[0];

		public void SetVertexCount(int pCount) { Array.Resize(ref _positions, pCount); }
		public void SetPosition(int pIndex, Vector3 pPosition) { _positions[pIndex] = pPosition; }
	}

	public class Material : Object
	{
		Dictionary<string, Color> _colors = new Dictionary<string, Color>();
		Dictionary<string, Vector2> _offsets = new Dictionary<string, Vector2>();

		public void SetColor(string pName, Color pColor) { _colors[pName] = pColor; }
		public Color GetColor(string pName) { Color c; _colors.TryGetValue(pName, out c); return c; }
		public void SetTextureOffset(string pName, Vector2 pOffset) { _offsets[pName] = pOffset; }
		public Vector2 GetTextureOffset(string pName) { Vector2 v; _offsets.TryGetValue(pName, out v); return v; }
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public sealed class Animator : Behaviour
	{
		public List<string> triggers = new List<string>();

		public void SetTrigger(string pName) { triggers.Add(pName); }
	}
}
