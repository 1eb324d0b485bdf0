// Stand-in for the Unity player loop (Unity 4): the host side that builds scenes, runs frames, feeds input and records what the game asked of the platform.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static partial class Host
	{
		internal static List<GameObject> _objects = new List<GameObject>();
		internal static List<Component> _components = new List<Component>();
		internal static int _defer;
		internal static string _dataFolder = Path.Combine(AppContext.BaseDirectory, "Data");
		static List<Component> _pending = new List<Component>();
		static Dictionary<string, Action> _scenes = new Dictionary<string, Action>();
		static List<(string, bool, AsyncOperation)> _loads = new List<(string, bool, AsyncOperation)>();
		static Dictionary<(Type, string), MethodInfo> _messages = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<KeyCode> _released = new HashSet<KeyCode>();
		static Vector3 _mouse;
		static bool _mouseHeld;
		static GameObject _mouseTarget;

		public static List<string> openedURLs = new List<string>();
		public static bool quitRequested;
		public static int adsShown;
		public static List<string> errors = new List<string>();
		public static Camera mainCamera { get; set; }

		public static void Reset()
		{
			Unload();
			_loads.Clear();
			_released.Clear();
			Input._keysUp.Clear();
			_mouseHeld = Input._held = Input._down = Input._up = false;
			_mouseTarget = null;
			mainCamera = null;
			Physics.ClearTriggers();
			Random._random = new System.Random(1);
			Application.loadedLevelName = null;
			openedURLs.Clear();
			quitRequested = false;
			adsShown = 0;
			errors.Clear();
		}

		public static void SetScene(string pName, Action pBuild)
		{
			if (pBuild == null) _scenes.Remove(pName);
			else _scenes[pName] = pBuild;
		}

		public static void LoadScene(string pName) { Load(pName, false); }

		public static void SetMouse(Vector3 pScreenPosition, bool pDown)
		{
			_mouse = pScreenPosition;
			_mouseHeld = pDown;
		}

		public static void ReleaseKey(KeyCode pKey) { _released.Add(pKey); }

		public static void SetDataFolder(string pPath)
		{
			_dataFolder = pPath;
			PlayerPrefs._values = null;
		}

		public static void Frames(int pCount, float pDeltaTime = 1f / 30f)
		{
			for (int i = 0; i < pCount; i++) Frame(pDeltaTime);
		}

		public static bool RunUntil(Func<bool> pCondition, float pMaxSeconds = 30f, float pDeltaTime = 1f / 30f)
		{
			for (float t = 0; t < pMaxSeconds; t += pDeltaTime)
			{
				if (pCondition()) return true;
				Frame(pDeltaTime);
			}
			return pCondition();
		}

		public static void Frame(float pDeltaTime = 1f / 30f)
		{
			Time.Advance(pDeltaTime);
			Input._keysUp = _released;
			_released = new HashSet<KeyCode>();
			Input.mousePosition = _mouse;
			Input._down = _mouseHeld && !Input._held;
			Input._up = !_mouseHeld && Input._held;
			Input._held = _mouseHeld;

			var loads = _loads.ToArray();
			_loads.Clear();
			foreach (var (name, additive, operation) in loads)
			{
				Load(name, additive);
				operation.isDone = true;
			}

			RaycastHit hit;
			if (Input._down && Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(_mouse), out hit, float.PositiveInfinity, ~(1 << 2)))
				SendAll(_mouseTarget = hit.collider._gameObject, "OnMouseDown");
			if (Input._up && _mouseTarget != null) SendAll(_mouseTarget, "OnMouseUp");
			if (Input._up) _mouseTarget = null;

			_objects.RemoveAll(g => g._destroyed);
			_components.RemoveAll(c => c._destroyed);
			Component[] all = _components.ToArray();
			foreach (Component c in all) if (c._on && !c._started && c is MonoBehaviour) Start(c);
			foreach (Component c in all)
				if (c._on && c is MonoBehaviour)
				{
					if (!c._started) Start(c);
					if (c._on) Send(c, "Update");
				}
			foreach (Component c in all) if (c is MonoBehaviour && !c._destroyed) ((MonoBehaviour)c).RunRoutines();
			foreach (Component c in all) if (c._on) c.Tick(pDeltaTime);
			foreach (Component c in all) if (c._on && c is MonoBehaviour) Send(c, "LateUpdate");
			Physics.Triggers(all);
		}

		static void Start(Component pComponent)
		{
			pComponent._started = true;
			Send(pComponent, "Start");
		}

		internal static AsyncOperation QueueLoad(string pName, bool pAdditive)
		{
			AsyncOperation operation = new AsyncOperation();
			_loads.Add((pName, pAdditive, operation));
			return operation;
		}

		static void Load(string pName, bool pAdditive)
		{
			Action build;
			if (pName == null || !_scenes.TryGetValue(pName, out build))
			{
				Debug.LogError("Scene '" + pName + "' couldn't be loaded: it was not set with Host.SetScene");
				return;
			}
			if (!pAdditive)
			{
				Unload();
				Application.loadedLevelName = pName;
			}
			_defer++;
			try { build(); }
			finally { EndDefer(); }
		}

		static void Unload()
		{
			foreach (GameObject g in _objects.ToArray())
				if (!g._destroyed && g.transform._parent == null && !g._keep) Object.Destroy(g);
		}

		internal static void EndDefer()
		{
			if (--_defer > 0) return;
			Component[] pending = _pending.ToArray();
			_pending.Clear();
			foreach (Component c in pending)
			{
				c._queued = false;
				Refresh(c);
			}
		}

		internal static void Refresh(Component pComponent)
		{
			GameObject g = pComponent._gameObject;
			if (pComponent._destroyed || g._asset) return;
			if (_defer > 0 && !pComponent._awoken)
			{
				if (!pComponent._queued) _pending.Add(pComponent);
				pComponent._queued = true;
				return;
			}
			bool active = g.activeInHierarchy;
			if (active && !pComponent._awoken)
			{
				pComponent._awoken = true;
				Send(pComponent, "Awake");
				if (pComponent._destroyed) return;
				active = g.activeInHierarchy;
			}
			Behaviour b = pComponent as Behaviour;
			bool on = active && (b == null || b.enabled);
			if (on == pComponent._on) return;
			pComponent._on = on;
			MonoBehaviour m = pComponent as MonoBehaviour;
			if (!active && m != null && m._routines != null) m._routines.Clear();
			Send(pComponent, on ? "OnEnable" : "OnDisable");
		}

		internal static void RefreshTree(GameObject pObject)
		{
			foreach (Component c in pObject._components.ToArray()) Refresh(c);
			foreach (Transform t in pObject.transform._children.ToArray()) RefreshTree(t._gameObject);
		}

		internal static void DestroyTree(GameObject pObject)
		{
			List<Component> components = new List<Component>();
			Collect(pObject, components);
			foreach (Component c in components) Disable(c);
			List<Component> remaining = new List<Component>();
			Collect(pObject, remaining);
			HashSet<Component> set = new HashSet<Component>(remaining);
			foreach (Component c in components) if (!set.Contains(c)) Refresh(c);
			foreach (Component c in remaining) if (c._awoken) Send(c, "OnDestroy");
			foreach (Component c in remaining) c._destroyed = c._gameObject._destroyed = true;
			Transform t = pObject.transform;
			if (t._parent != null) t._parent._children.Remove(t);
			t._parent = null;
		}

		static void Collect(GameObject pObject, List<Component> pList)
		{
			if (pObject._destroyed) return;
			pList.AddRange(pObject._components);
			foreach (Transform t in pObject.transform._children) Collect(t._gameObject, pList);
		}

		internal static void DestroyComponent(Component pComponent)
		{
			Disable(pComponent);
			if (pComponent._awoken) Send(pComponent, "OnDestroy");
			pComponent._destroyed = true;
			pComponent._gameObject._components.Remove(pComponent);
		}

		static void Disable(Component pComponent)
		{
			if (!pComponent._on) return;
			pComponent._on = false;
			Send(pComponent, "OnDisable");
		}

		internal static void SendAll(GameObject pObject, string pMessage, object pArgument = null)
		{
			foreach (Component c in pObject._components.ToArray()) if (c._on) Send(c, pMessage, pArgument);
		}

		internal static void Send(Component pComponent, string pMessage, object pArgument = null)
		{
			if (!(pComponent is MonoBehaviour)) return;
			Type type = pComponent.GetType();
			MethodInfo method;
			int count = pArgument == null ? 0 : 1;
			if (!_messages.TryGetValue((type, pMessage), out method))
			{
				for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == pMessage && x.GetParameters().Length == count);
				_messages[(type, pMessage)] = method;
			}
			if (method == null) return;
			try { method.Invoke(pComponent, count == 0 ? null : new[] { pArgument }); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
		}
	}
}
