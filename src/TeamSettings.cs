/*
 * Stores a team's colours, away colour, colour tag and flag icon as a resource asset. Its short
 * name is the asset name in upper case.
 */
using System;
using UnityEngine;
using RenvaTra.ProgrammableResource;
using RenvaTra.InCommon;

public class TeamSettings : PRScriptableObject 
{
	public enum ColorTag
	{
		STANDARD,
		RED,
		WHITE,
		BLUE,
		YELLOW,
		GREEN
	}
	
	public Color color1;
	public Color color2;
	public Color color3;
	public Color color4;
	public Color color5;
	public Color color6;
	public Color awayColor;

	public ColorTag colorTag;


	[SpriteProperty]
	public IconDefinition flagSprite;

	
	public bool hasColorTag
	{
		get 
		{
			// Any tag other than STANDARD counts as having a colour tag.
			return !(colorTag == ColorTag.STANDARD);
		}
	}

	public string teamShortName
	{
		get
		{
			return name.ToUpper();
		}
	}


	public override void OnGenerate(OperationResultHandler pHandler) 
	{
	}
}
