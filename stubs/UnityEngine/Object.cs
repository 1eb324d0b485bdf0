// Stand-in for UnityEngine's object model (Unity 4): Object (destroyed == null, immediate Destroy, Instantiate by serialized-field copy), ScriptableObject, TextAsset, attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal string _name;
		internal bool _destroyed;

		public string name
		{
			get { Component c = this as Component; return c != null ? c._gameObject._name : _name; }
			set { Component c = this as Component; if (c != null) c._gameObject._name = value; else _name = value; }
		}

		public static bool operator ==(Object pA, Object pB)
		{
			if ((object)pA == null || (object)pB == null) return ((object)pA == null || pA._destroyed) && ((object)pB == null || pB._destroyed);
			return ReferenceEquals(pA, pB);
		}

		public static bool operator !=(Object pA, Object pB) { return !(pA == pB); }
		public override bool Equals(object pOther) { return ReferenceEquals(this, pOther); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static void Destroy(Object pObject)
		{
			if (pObject == null) return;
			GameObject g = pObject as GameObject;
			Component c = pObject as Component;
			if (g != null) Host.DestroyTree(g);
			else if (c != null) Host.DestroyComponent(c);
			else pObject._destroyed = true;
		}

		public static void DestroyImmediate(Object pObject) { Destroy(pObject); }

		public static void DontDestroyOnLoad(Object pObject)
		{
			GameObject g = pObject as GameObject ?? ((Component)pObject)._gameObject;
			Transform t = g.transform;
			while (t._parent != null) t = t._parent;
			t._gameObject._keep = true;
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		public static Object FindObjectOfType(Type pType)
		{
			foreach (Component c in Host._components)
				if (!c._destroyed && pType.IsInstanceOfType(c) && c._gameObject.activeInHierarchy) return c;
			return null;
		}

		public static Object Instantiate(Object pOriginal)
		{
			Component c = pOriginal as Component;
			GameObject g = c != null ? c._gameObject : pOriginal as GameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			if (g == null)
			{
				Object o = (Object)Activator.CreateInstance(pOriginal.GetType(), true);
				CopyFields(pOriginal, o, map);
				o.name = pOriginal.name + "(Clone)";
				return o;
			}
			Host._defer++;
			try
			{
				GameObject clone = CloneTree(g, null, map);
				clone.name = g.name + "(Clone)";
				clone.transform._localPosition = g.transform.position;
				clone.transform._localRotation = g.transform.rotation;
				foreach (KeyValuePair<Object, Object> pair in map)
					if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
				return c != null ? map[c] : clone;
			}
			finally { Host.EndDefer(); }
		}

		static GameObject CloneTree(GameObject pSource, Transform pParent, Dictionary<Object, Object> pMap)
		{
			GameObject g = new GameObject(pSource.name);
			g.layer = pSource.layer;
			g._activeSelf = pSource._activeSelf;
			Transform s = pSource.transform, t = g.transform;
			pMap[pSource] = g;
			pMap[s] = t;
			t._localPosition = s._localPosition;
			t._localRotation = s._localRotation;
			t._localScale = s._localScale;
			if (pParent != null) { t._parent = pParent; pParent._children.Add(t); }
			foreach (Component c in pSource._components)
				if (!(c is Transform)) pMap[c] = g.Attach((Component)Activator.CreateInstance(c.GetType(), true));
			foreach (Transform child in s._children) CloneTree(child._gameObject, t, pMap);
			return g;
		}

		static Dictionary<Type, List<FieldInfo>> _serialized = new Dictionary<Type, List<FieldInfo>>();

		static List<FieldInfo> SerializedFields(Type pType)
		{
			List<FieldInfo> list;
			if (_serialized.TryGetValue(pType, out list)) return list;
			list = new List<FieldInfo>();
			for (Type t = pType; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && Serializable(f.FieldType)) list.Add(f);
			return _serialized[pType] = list;
		}

		static bool Serializable(Type pType)
		{
			if (pType.IsArray) return pType.GetArrayRank() == 1 && Serializable(pType.GetElementType());
			if (pType.IsGenericType && pType.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(pType.GetGenericArguments()[0]);
			return pType.IsValueType || pType == typeof(string) || typeof(Object).IsAssignableFrom(pType)
				|| (pType.IsClass && !pType.IsAbstract && !pType.IsGenericType && pType.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(pType));
		}

		static void CopyFields(object pFrom, object pTo, Dictionary<Object, Object> pMap)
		{
			foreach (FieldInfo f in SerializedFields(pFrom.GetType())) f.SetValue(pTo, CopyValue(f.GetValue(pFrom), pMap));
		}

		static object CopyValue(object pValue, Dictionary<Object, Object> pMap)
		{
			Object o = pValue as Object;
			if (o != null) { Object m; return pMap.TryGetValue(o, out m) ? m : o; }
			if (pValue == null || pValue is string || pValue.GetType().IsValueType) return pValue;
			Array a = pValue as Array;
			if (a != null)
			{
				Array r = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) r.SetValue(CopyValue(a.GetValue(i), pMap), i);
				return r;
			}
			object copy = Activator.CreateInstance(pValue.GetType(), true);
			IList list = pValue as IList;
			if (list != null) foreach (object e in list) ((IList)copy).Add(CopyValue(e, pMap));
			else CopyFields(pValue, copy, pMap);
			return copy;
		}
	}

	public class ScriptableObject : Object
	{
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public abstract class PropertyAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Method)]
	public sealed class ContextMenu : Attribute
	{
		public ContextMenu(string pName) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal Type _type;

		public RequireComponent(Type pType) { _type = pType; }
	}
}
