/*
 * Holds the two shared team materials as a resource asset. When generated, it reports through the
 * handler each material that is missing, and it can copy a team's six colours into either
 * material.
 */
using UnityEngine;
using RenvaTra;
using RenvaTra.InCommon;
using RenvaTra.ProgrammableResource;

public class TeamMaterials : PRScriptableObject
{
	public Material homeTeam;
	public Material awayTeam;

	public override void OnGenerate(OperationResultHandler pHandler)
	{
		if (homeTeam == null)
		{
			pHandler(new OperationResultMessage() { source = this, message = "team1 material is null" });
		}

		if (awayTeam == null)
		{
			pHandler(new OperationResultMessage() { source = this, message = "team2 material is null" });
		}
	}

	public void SetHomeTeamColors(TeamSettings pTeam)
	{
		SetColors(homeTeam, pTeam);
	}

	public void SetAwayTeamColors(TeamSettings pTeam)
	{
		SetColors(awayTeam, pTeam);
	}

	/// <summary>
	/// All six colours come straight from the team, with no switch to the away colour as
	/// LevelSettings.SetColors does.
	/// </summary>
	private void SetColors(Material pMaterial, TeamSettings pSettings)
	{
		pMaterial.SetColor("_Color1", pSettings.color1);
		pMaterial.SetColor("_Color2", pSettings.color2);
		pMaterial.SetColor("_Color3", pSettings.color3);
		pMaterial.SetColor("_Color4", pSettings.color4);
		pMaterial.SetColor("_Color5", pSettings.color5);
		pMaterial.SetColor("_Color6", pSettings.color6);
	}
}
