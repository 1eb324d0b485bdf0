// Stand-in for UnityEngine's static services (Unity 4): Time, Input, Application, Debug, Random, Gizmos, Screen, PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public enum KeyCode { Escape, Alpha1, Alpha2, DownArrow }

	public enum RuntimePlatform { OSXEditor, WindowsEditor, LinuxPlayer }

	public static class Time
	{
		internal static int _frames;

		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }

		internal static void Advance(float pDeltaTime)
		{
			_frames++;
			deltaTime = pDeltaTime;
			time += pDeltaTime;
			unscaledTime += pDeltaTime;
			realtimeSinceStartup += pDeltaTime;
		}
	}

	public static class Input
	{
		internal static HashSet<KeyCode> _keysUp = new HashSet<KeyCode>();
		internal static bool _held, _down, _up;

		public static Vector3 mousePosition { get; internal set; }
		public static bool GetKeyUp(KeyCode pKey) { return _keysUp.Contains(pKey); }
		public static bool GetMouseButtonDown(int pButton) { return pButton == 0 && _down; }
		public static bool GetMouseButtonUp(int pButton) { return pButton == 0 && _up; }
	}

	public sealed class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return false; } }
		public static string dataPath { get { return Host._dataFolder; } }
		public static string loadedLevelName { get; internal set; }

		public static void OpenURL(string pUrl) { Host.openedURLs.Add(pUrl); }
		public static void Quit() { Host.quitRequested = true; }
		public static AsyncOperation LoadLevelAsync(string pName) { return Host.QueueLoad(pName, false); }
		public static AsyncOperation LoadLevelAdditiveAsync(string pName) { return Host.QueueLoad(pName, true); }
	}

	public static class Screen
	{
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public static class Debug
	{
		public static void Log(object pMessage) { Console.WriteLine(pMessage); }
		public static void LogWarning(object pMessage) { Console.WriteLine("[Warning] " + pMessage); }
		public static void LogError(object pMessage, Object pContext) { LogError(pMessage); }

		public static void LogError(object pMessage)
		{
			Console.WriteLine("[Error] " + pMessage);
			Host.errors.Add("" + pMessage);
		}
	}

	public static class Random
	{
		internal static System.Random _random = new System.Random(1);

		public static int Range(int pMin, int pMax) { return pMax <= pMin ? pMin : _random.Next(pMin, pMax); }
		public static float Range(float pMin, float pMax) { return pMin + (float)_random.NextDouble() * (pMax - pMin); }
	}

	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawIcon(Vector3 pCenter, string pName, bool pAllowScaling) { }
		public static void DrawLine(Vector3 pFrom, Vector3 pTo) { }
		public static void DrawSphere(Vector3 pCenter, float pRadius) { }
		public static void DrawWireSphere(Vector3 pCenter, float pRadius) { }
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> _values;

		static string file { get { return Path.Combine(Host._dataFolder, "PlayerPrefs.json"); } }

		static Dictionary<string, object> values
		{
			get
			{
				if (_values != null) return _values;
				_values = new Dictionary<string, object>();
				if (File.Exists(file))
					foreach (JsonProperty p in JsonDocument.Parse(File.ReadAllText(file)).RootElement.EnumerateObject())
						_values[p.Name] = p.Value.ValueKind == JsonValueKind.Number ? p.Value.GetInt32() : (object)p.Value.GetString();
				return _values;
			}
		}

		static void Set(string pKey, object pValue)
		{
			values[pKey] = pValue;
			Directory.CreateDirectory(Host._dataFolder);
			File.WriteAllText(file, JsonSerializer.Serialize(_values));
		}

		public static string GetString(string pKey, string pDefault = "") { object v; return values.TryGetValue(pKey, out v) && v is string ? (string)v : pDefault; }
		public static void SetString(string pKey, string pValue) { Set(pKey, pValue); }
		public static int GetInt(string pKey, int pDefault = 0) { object v; return values.TryGetValue(pKey, out v) && v is int ? (int)v : pDefault; }
		public static void SetInt(string pKey, int pValue) { Set(pKey, pValue); }
		public static bool HasKey(string pKey) { return values.ContainsKey(pKey); }
	}
}
