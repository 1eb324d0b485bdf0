/*
 * Describes one level as a resource asset: its teams, target turn count, tutorial and a runtime
 * record of the best turns achieved. The derived properties read a number parsed from the asset
 * name as the level number and combine it with the tournament into a save identifier. They also
 * turn the record into a progress state, and SetMaterials writes team colours into the shared team
 * materials.
 */
using UnityEngine;
using System;
using System.Text.RegularExpressions;
using RenvaTra.InCommon;
using RenvaTra.ProgrammableResource;

public class LevelSettings : PRScriptableObject
{
	public Tournament tournamentType;
	public MatchType matchType;
	public int scoreHome;
	public int scoreAway;
	public bool freeSuperShot = false;

	[HideInInspector]
	public TeamSettings homeTeam;
	[HideInInspector]
	public TeamSettings awayTeam;

	public TeamSettings[] teams;

	public Tutorial tutorial = Tutorial.NONE;

	public int turns = 10;

	private int _levelID = -1;

	public enum Tournament
	{
		PACK1,
		PACK2,
		PACK3,
		DEBUG
	}
	public enum MatchType
	{
		GROUP,
		ROUND_OF_16,
		QUARTER_FINAL,
		SEMI_FINAL,
		FINAL,
		BRONZE
	}
	public enum State
	{
		LOCKED,
		UNLOCKED,
		PLAYED,
		STAR
	}
	public enum Tutorial
	{
		NONE,
		DRIBBLER,
		BLOCKER,
		TURRET,
		PASS,
		TOGGLE,
		SHOOT
	}

	public override void OnGenerate(OperationResultHandler pHandler)
	{
		_levelID = -1;
	}

	/// <summary>
	/// Returns the first entry whose short name differs from the given team's, or null when every
	/// entry shares that name or the array is empty.
	/// </summary>
	public TeamSettings GetMatchingTeam(TeamSettings pTeamToMatch)
	{
		for (int i = 0; i < teams.Length; i++)
		{
			if (teams[i].teamShortName != pTeamToMatch.teamShortName)
			{
				return teams[i];
			}
		}

		return null;
	}

	/// <summary>
	/// With turns 10, a record of 8 or 10 gives STAR and a record of 12 gives PLAYED. A record of
	/// -1 gives LOCKED for every level except number 1, and a record of 0 gives UNLOCKED.
	/// </summary>
	public State state
	{
		get
		{
			if (isCompleted)
			{
				if (record <= turns)
				{
					return State.STAR;
				}

				return State.PLAYED;
			}
			else
			{
				if (record == -1)
				{
					if (levelID != 1)
					{
						return State.LOCKED;
					}
				}

				return State.UNLOCKED;
			}
		}
	}

	public int levelID
	{
		get
		{
			if (_levelID == -1)
			{
				// Takes the name from its first hyphen onward and removes everything except digits
				// and dots, so "Level-07" yields 7. The value is cached until OnGenerate resets
				// it.
				_levelID = int.Parse(Regex.Replace(name.Substring(name.IndexOf('-')), "[^0-9.]", string.Empty));
			}

			return _levelID;
		}
	}

	public string sceneID
	{
		get { return name; }
	}

	public int record { get; set; }

	public bool isCompleted
	{
		get
		{
			return record > 0;
		}
	}

	public bool hasTutorial
	{
		get { return tutorial != Tutorial.NONE; }
	}

	public string identifier
	{
		get { return tournamentType.ToString() + "-" + levelID; }
	}

	public string tournament
	{
		get { return tournamentType.ToString(); }
	}

	private void SetColors(Material pMaterial, TeamSettings pSettings, bool pUseAlternative)
	{
		if (pUseAlternative)
		{
			pMaterial.SetColor("_Color1", pSettings.awayColor);
			pMaterial.SetColor("_Color2", pSettings.awayColor);
			pMaterial.SetColor("_Color3", pSettings.awayColor);
		}
		else
		{
			pMaterial.SetColor("_Color1", pSettings.color1);
			pMaterial.SetColor("_Color2", pSettings.color2);
			pMaterial.SetColor("_Color3", pSettings.color3);
		}

		pMaterial.SetColor("_Color4", pSettings.color4);
		pMaterial.SetColor("_Color5", pSettings.color5);
		pMaterial.SetColor("_Color6", pSettings.color6);
	}

	public void SetMaterials(bool pIsHomeTeam)
	{
		TeamMaterials materials = RenvaTra.ProgrammableResource.PRDatabase.GetFirstAttribute<TeamMaterials>();

		// A conflict needs the home team to have a colour tag equal to the away team's. In that
		// case the team on the away material is drawn in its away colour.
		bool hasColorConflict = homeTeam.hasColorTag && homeTeam.colorTag == awayTeam.colorTag;

		if (pIsHomeTeam)
		{
			SetColors(materials.homeTeam, homeTeam, false);
			SetColors(materials.awayTeam, awayTeam, hasColorConflict);
		}
		else
		{
			SetColors(materials.homeTeam, awayTeam, false);
			SetColors(materials.awayTeam, homeTeam, hasColorConflict);
		}
	}
}
