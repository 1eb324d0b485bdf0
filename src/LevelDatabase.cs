/*
 * Builds an in-memory index of level packs and their levels from the resource database, attaches
 * each level's best saved turn count, and answers lookups by pack index, tournament name and level
 * number. Load must run first, because every other method reads the two static collections it
 * creates. Save stores a result but keeps the lowest turn count, and GetLevelState treats a locked
 * level as unlocked once the level before it is completed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using RenvaTra.ProgrammableResource;

public static class LevelDatabase
{
	private static Dictionary<string, LevelPack> levelPacksLookup;
	private static List<LevelPack> levelPacks;

	public static void Load()
	{
		levelPacksLookup = new Dictionary<string, LevelPack>();
		levelPacks = new List<LevelPack>();

		foreach (LevelPack levelPack in PRDatabase.GetAll<LevelPack>())
		{
			levelPack.Clear();

			levelPacks.Add(levelPack);
			// Dictionary.Add throws if two packs share a tournament name. Levels find their pack
			// through this key, so a level whose tournament matches no pack throws at the indexer
			// below.
			levelPacksLookup.Add(levelPack.tournamentName, levelPack);
		}

		foreach (LevelSettings level in PRDatabase.GetAll<LevelSettings>())
		{
			LevelSaveData data = LevelSaveData.Load(level.identifier);
			if (data != null)
			{
				level.record = data.turns;
			}
			else
			{
				// -1 marks a level that was never saved; LevelSettings.state treats it as locked
				// unless it is level 1.
				level.record = -1;
			}

			levelPacksLookup[level.tournament].Add(level);
		}

		foreach (LevelPack levelPack in levelPacks)
		{
			levelPack.Sort();
		}
	}

	public static void Save(LevelSaveData pData, LevelSettings pLevel)
	{
		LevelSaveData data = LevelSaveData.Load(pData.identifier);

		if (data != null)
		{
			// Keeps the better result: with 8 turns stored and 10 submitted, pData.turns becomes 8
			// before it is written, so the saved record never gets worse.
			if (data.turns < pData.turns)
			{
				pData.turns = data.turns;
			}
		}

		Debug.Log(string.Format("Save -> {0}", pData.ToString()));

		PlayerPrefs.SetString(pData.identifier, pData.ToString());
		pLevel.record = pData.turns;
	}

	public static LevelPack GetPackByIndex(int pIndex)
	{
		foreach (LevelPack pack in levelPacks)
		{
			if (pack.index == pIndex)
				return pack;
		}

		return null;
	}

	public static LevelSettings GetLevelByID(string pTournament, int pLevelID)
	{
		if (pLevelID > levelPacksLookup[pTournament].Count)
		{
			Debug.Log("out of range");
			return null;
		}

		return levelPacksLookup[pTournament].GetLevelByID(pLevelID);
	}

	public static LevelSettings GetNextLevel(LevelSettings pLevel)
	{
		return GetLevelByID(pLevel.tournament, pLevel.levelID + 1);
	}

	public static LevelSettings.State GetLevelState(LevelPack pPack, int pId)
	{
		LevelSettings level = GetLevelByID(pPack.tournamentName, pId);
		if (level != null)
		{
			if(level.state == LevelSettings.State.LOCKED)
			{
				LevelSettings prevLevel = GetLevelByID(pPack.tournamentName, pId - 1);
				if(prevLevel != null && prevLevel.isCompleted)
				{
					return LevelSettings.State.UNLOCKED;
				}
			}
			
			return level.state;
		}

		return LevelSettings.State.LOCKED;
	}

	public static List<LevelPack> GetPacks()
	{
		return levelPacks;
	}
}
