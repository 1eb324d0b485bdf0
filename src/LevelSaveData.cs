/*
 * Holds one level result and stores it as a JSON string in PlayerPrefs, keyed by the level
 * identifier; ToString builds that JSON and Load parses it back.
 */
using UnityEngine;
using RenvaTra;
using JohJSON;

public class LevelSaveData
{
	public string identifier;
	public string winner;
	public string loser;
	public int turns;

	public override string ToString()
	{
		JohJSON.JSONNode node = new JohJSON.JSONNode();
		node["identifier"].asText = identifier;
		node["winner"].asText = winner;
		node["loser"].asText = loser;
		node["turns"].asInt = turns;

		return node.ToString();
	}

	/// <summary>
	/// Returns null when no string, or an empty string, is stored for the key, and LevelDatabase
	/// treats that as no record.
	/// </summary>
	public static LevelSaveData Load(string pIdentifier)
	{
		string jsonStringData = PlayerPrefs.GetString(pIdentifier, string.Empty);
		if (jsonStringData != string.Empty)
		{
			JohJSON.JSONNode json = JohJSON.JSONNode.CreateFromString(jsonStringData);

			return new LevelSaveData()
			{
				identifier = json["identifier"].asText,
				winner = json["winner"].asText,
				loser = json["loser"].asText,
				turns = json["turns"].asInt
			};
		}

		return null;
	}
}
