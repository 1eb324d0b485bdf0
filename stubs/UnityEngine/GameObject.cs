// Stand-in for UnityEngine.GameObject (Unity 4): components, activity in the hierarchy, AddComponent with [RequireComponent], Find.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal bool _activeSelf = true, _asset, _keep;
		internal List<Component> _components = new List<Component>();
		Transform _transform;

		public GameObject(string pName, params Type[] pComponents)
		{
			_name = pName;
			_asset = Resources._loading > 0;
			if (!_asset) Host._objects.Add(this);
			Attach(_transform = new Transform());
			foreach (Type t in pComponents) AddComponent(t);
		}

		public Transform transform { get { return _transform; } }
		public int layer { get; set; }
		public bool activeSelf { get { return _activeSelf; } }
		public bool activeInHierarchy { get { return _activeSelf && (_transform._parent == null || _transform._parent._gameObject.activeInHierarchy); } }

		public void SetActive(bool pValue)
		{
			if (_activeSelf == pValue) return;
			_activeSelf = pValue;
			Host.RefreshTree(this);
		}

		internal Component Attach(Component pComponent)
		{
			pComponent._gameObject = this;
			_components.Add(pComponent);
			if (!_asset) Host._components.Add(pComponent);
			Host.Refresh(pComponent);
			return pComponent;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type pType)
		{
			RequireRequired(pType);
			return Attach((Component)Activator.CreateInstance(pType, true));
		}

		internal void RequireRequired(Type pType)
		{
			foreach (RequireComponent r in pType.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r._type) == null) AddComponent(r._type);
		}

		internal Component GetComponent(Type pType) { return _components.Find(c => pType.IsInstanceOfType(c)); }

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		internal T[] GetComponents<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (Component c in _components) if (c is T) list.Add((T)c);
			return list.ToArray();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> list = new List<T>();
			Collect(this, list);
			return list.ToArray();
		}

		static void Collect<T>(GameObject pObject, List<T> pList) where T : Component
		{
			if (!pObject.activeInHierarchy) return;
			pList.AddRange(pObject.GetComponents<T>());
			foreach (Transform t in pObject._transform._children) Collect(t._gameObject, pList);
		}

		public static GameObject Find(string pName)
		{
			foreach (GameObject g in Host._objects)
				if (!g._destroyed && g._name == pName && g.activeInHierarchy) return g;
			return null;
		}
	}
}
