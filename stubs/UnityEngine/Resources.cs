// Stand-in for UnityEngine.Resources (Unity 4): loads assets from Resources/<path>.json beside the build (one asset per file, "$type" names the class), cached per path.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public static class Resources
	{
		internal static int _loading;
		static Dictionary<string, Object> _cache = new Dictionary<string, Object>();
		static Dictionary<string, Type> _types = new Dictionary<string, Type>();
		static readonly JsonDocumentOptions OPTIONS = new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip };

		public static Object Load(string pPath) { return Load(pPath, typeof(Object)); }

		public static Object Load(string pPath, Type pType)
		{
			bool text = pType == typeof(TextAsset);
			string key = (text ? "text:" : "") + pPath, file = Path.Combine(AppContext.BaseDirectory, "Resources", pPath + ".json");
			Object asset;
			if (!_cache.TryGetValue(key, out asset) && File.Exists(file))
			{
				string json = File.ReadAllText(file);
				JsonElement root = JsonDocument.Parse(json, OPTIONS).RootElement;
				JsonElement type;
				_loading++;
				try
				{
					if (text || root.ValueKind != JsonValueKind.Object || !root.TryGetProperty("$type", out type)) asset = new TextAsset { text = json };
					else asset = Create(root, null, key);
					if (asset != null) asset.name = Path.GetFileName(pPath);
				}
				finally { _loading--; }
			}
			return pType.IsInstanceOfType(asset) ? asset : null;
		}

		static Type FindType(string pName)
		{
			Type type;
			if (_types.TryGetValue(pName, out type)) return type;
			try { Assembly.Load("Game"); } catch (Exception) { }
			List<Assembly> assemblies = new List<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
			assemblies.Sort((a, b) => Rank(a).CompareTo(Rank(b)));
			foreach (Assembly a in assemblies)
			{
				string n = a.GetName().Name;
				if (a.IsDynamic || n.StartsWith("System") || n.StartsWith("Microsoft")) continue;
				Type[] types;
				try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
				type = Array.Find(types, t => t != null && t.Name == pName && !t.IsNested && !t.IsGenericTypeDefinition);
				if (type != null) return _types[pName] = type;
			}
			Debug.LogError("Resources: unknown type " + pName);
			return null;
		}

		static int Rank(Assembly pAssembly) { return pAssembly.GetName().Name == "Game" ? 0 : pAssembly == typeof(Object).Assembly ? 1 : 2; }

		static Object Create(JsonElement pJson, GameObject pRoot, string pCacheKey)
		{
			Type type = FindType(pJson.GetProperty("$type").GetString());
			if (type == null) return null;
			if (type == typeof(GameObject))
			{
				List<KeyValuePair<object, JsonElement>> fills = new List<KeyValuePair<object, JsonElement>>();
				GameObject g = Build(pJson, null, fills);
				if (pCacheKey != null) _cache[pCacheKey] = g;
				foreach (KeyValuePair<object, JsonElement> f in fills) Fill(f.Key, f.Value, g);
				return g;
			}
			Object o = (Object)Activator.CreateInstance(type, true);
			if (pCacheKey != null) _cache[pCacheKey] = o;
			Fill(o, pJson, pRoot);
			return o;
		}

		static GameObject Build(JsonElement pJson, Transform pParent, List<KeyValuePair<object, JsonElement>> pFills)
		{
			JsonElement e;
			GameObject g = new GameObject(pJson.TryGetProperty("name", out e) ? e.GetString() : "GameObject");
			if (pJson.TryGetProperty("active", out e)) g._activeSelf = e.GetBoolean();
			if (pJson.TryGetProperty("layer", out e)) g.layer = e.GetInt32();
			if (pParent != null) { g.transform._parent = pParent; pParent._children.Add(g.transform); }
			List<Component> added = new List<Component>();
			if (pJson.TryGetProperty("components", out e))
				foreach (JsonElement c in e.EnumerateArray())
				{
					Type type = FindType(c.GetProperty("$type").GetString());
					if (type == null) continue;
					Component component = type == typeof(Transform) ? g.transform : g.Attach((Component)Activator.CreateInstance(type, true));
					added.Add(component);
					pFills.Add(new KeyValuePair<object, JsonElement>(component, c));
				}
			foreach (Component c in added) g.RequireRequired(c.GetType());
			if (pJson.TryGetProperty("children", out e))
				foreach (JsonElement c in e.EnumerateArray()) Build(c, g.transform, pFills);
			return g;
		}

		static void Fill(object pTarget, JsonElement pJson, GameObject pRoot)
		{
			foreach (JsonProperty p in pJson.EnumerateObject())
			{
				if (p.Name.StartsWith("$")) continue;
				FieldInfo field = null;
				for (Type t = pTarget.GetType(); field == null && t != null; t = t.BaseType)
				{
					FieldInfo f = t.GetField(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
					if (f != null && (f.IsPublic || f.IsDefined(typeof(SerializeField)))) field = f;
				}
				PropertyInfo property = field == null ? pTarget.GetType().GetProperty(p.Name, BindingFlags.Instance | BindingFlags.Public) : null;
				if (field != null) field.SetValue(pTarget, Read(p.Value, field.FieldType, pRoot));
				else if (property != null && property.GetSetMethod() != null) property.SetValue(pTarget, Read(p.Value, property.PropertyType, pRoot));
				else Debug.LogWarning("Resources: " + pTarget.GetType().Name + " has no field " + p.Name);
			}
		}

		static object Read(JsonElement pJson, Type pType, GameObject pRoot)
		{
			pType = Nullable.GetUnderlyingType(pType) ?? pType;
			if (pJson.ValueKind == JsonValueKind.Null) return null;
			if (typeof(Object).IsAssignableFrom(pType))
			{
				if (pJson.ValueKind == JsonValueKind.Object) return Create(pJson, pRoot, null);
				string path = pJson.GetString();
				Object o;
				if (path.StartsWith(".") && pRoot != null)
				{
					Transform t = path.Length > 2 ? pRoot.transform.Find(path.Substring(2)) : pRoot.transform;
					o = t == null ? null : t._gameObject;
				}
				else o = Load(path, pType == typeof(TextAsset) ? pType : typeof(Object));
				GameObject g = o as GameObject;
				if (g != null && typeof(Component).IsAssignableFrom(pType)) o = g.GetComponent(pType);
				if (o == null || !pType.IsInstanceOfType(o)) { Debug.LogWarning("Resources: no " + pType.Name + " at " + path); return null; }
				return o;
			}
			if (pType == typeof(string)) return pJson.GetString();
			if (pType == typeof(bool)) return pJson.GetBoolean();
			if (pType.IsEnum) return pJson.ValueKind == JsonValueKind.String ? Enum.Parse(pType, pJson.GetString()) : Enum.ToObject(pType, pJson.GetInt32());
			if (pType.IsPrimitive) return Convert.ChangeType(pJson.GetDouble(), pType);
			if (pType.IsArray)
			{
				Array a = Array.CreateInstance(pType.GetElementType(), pJson.GetArrayLength());
				int i = 0;
				foreach (JsonElement e in pJson.EnumerateArray()) a.SetValue(Read(e, pType.GetElementType(), pRoot), i++);
				return a;
			}
			object value = Activator.CreateInstance(pType, true);
			if (value is IList)
				foreach (JsonElement e in pJson.EnumerateArray()) ((IList)value).Add(Read(e, pType.GetGenericArguments()[0], pRoot));
			else Fill(value, pJson, pRoot);
			return value;
		}
	}
}
