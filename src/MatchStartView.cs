/*
 * Fills the pre-match screen with the level number, the turn objective, and both team names and
 * flags, and forwards the continue button's click to OnContinue.
 */
using System;
using RenvaTra.ChainReaction;

public class MatchStartView : LocalizedView
{
	public Action OnContinue;

	private tk2dTextMesh _labelHeadline;
	private tk2dTextMesh _labelStarText;
	private tk2dTextMesh _labelHomeTeam;
	private tk2dTextMesh _labelAwayTeam;

	private tk2dSprite _flagHomeTeam;
	private tk2dSprite _flagAwayTeam;

	private SimpleButton _buttonContinue;

	private tk2dTextMesh _labelVS;



	protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
	{
		_buttonContinue = GetElement<SimpleButton>("*/Button-Continue");

		_labelHomeTeam = GetElement<tk2dTextMesh>("*/Team1/TeamName");
		_labelAwayTeam = GetElement<tk2dTextMesh>("*/Team2/TeamName");

		_labelHeadline = GetElement<tk2dTextMesh>("*/Orange Banner/Headline");
		_labelStarText = GetElement<tk2dTextMesh>("*/Star Text");

		_flagHomeTeam = GetElement<tk2dSprite>("*/Team1/Flags/Flag Sprite");
		_flagAwayTeam = GetElement<tk2dSprite>("*/Team2/Flags/Flag Sprite");

		_labelVS = GetElement<tk2dTextMesh>("*/VS Text");
	}

	protected override void OnViewEnabled()
	{
		// The click handler is attached only while the view is enabled and is removed on disable.
		// OnContinue must be assigned before a click, because it is invoked without a null check.
		_buttonContinue.onClick = delegate(SimpleButton pButton)
		{
			OnContinue();
		};

		_labelVS.text = string.Format(GetText("LevelStart/VS"));
	}

	protected override void OnViewDisabled()
	{
		_buttonContinue.onClick = null;
	}

	/// <summary>
	/// Expects homeTeam and awayTeam to be assigned on the level, because their short names form
	/// the Country- text keys and their flags are applied directly.
	/// </summary>
	public void SetData(LevelSettings pLevel)
	{
		_labelHeadline.text = string.Format(GetText("LevelStart/Level-no"), pLevel.levelID);
		_labelStarText.text = string.Format(GetText("LevelStart/Objective"), pLevel.turns);

		_labelHomeTeam.text = GetText("Country-" + pLevel.homeTeam.teamShortName);
		pLevel.homeTeam.flagSprite.Apply(_flagHomeTeam);
		_labelAwayTeam.text = GetText("Country-" + pLevel.awayTeam.teamShortName);
		pLevel.awayTeam.flagSprite.Apply(_flagAwayTeam);
	}
}
