using System;
using JohJSON;
using UnityEngine;

public static class ApplicationGlobalizer
{
	static JSONNode _strings;

	public static string currentLanguage { get; private set; }
	public static bool isReady { get; private set; }

	public static void LoadLanguage(string pLanguageCode, Action pOnComplete)
	{
		isReady = false;
		TextAsset xAsset = (TextAsset)Resources.Load("Locale/" + pLanguageCode, typeof(TextAsset));
		_strings = JSONNode.CreateFromString(xAsset.text);
		currentLanguage = pLanguageCode;
		isReady = true;
		pOnComplete();
	}

	public static string GetString(string pKey)
	{
		string xText = _strings == null ? null : _strings[pKey].asText;
		return string.IsNullOrEmpty(xText) ? pKey : xText;
	}
}
