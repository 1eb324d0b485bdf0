/*
 * Fills the end-of-match screen with the turn count, a feedback line, a star chosen by comparing
 * the turns to the level target, and both teams' names and flags. Element references are looked up
 * by path during validation. Enabling the view refreshes the music button's text and visibility.
 */
using System;
using RenvaTra.ChainReaction;

public class MatchEndView : LocalizedView
{
	internal SimpleButton buttonHome;
	internal SimpleButton buttonReplay;
	internal SimpleButton buttonNext;
	internal ExternalMusicButton buttonMusic;

	private tk2dTextMesh _labelResult;
	private tk2dTextMesh _labelFeedback;
	private tk2dTextMesh _labelHomeTeam;
	private tk2dTextMesh _labelAwayTeam;

	private tk2dSprite _flagHomeTeam;
	private tk2dSprite _flagAwayTeam;

	private tk2dSprite _spriteStar;

	private tk2dTextMesh _labelAnthem;

	protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
	{
		buttonHome = GetElement<SimpleButton>("*/Button Home");
		buttonReplay = GetElement<SimpleButton>("*/Button Replay");
		buttonNext = GetElement<SimpleButton>("*/Button Play");
		buttonMusic = GetElement<ExternalMusicButton>("*/Button Music");

		_spriteStar = GetElement<tk2dSprite>("*/Star");
		_labelResult = GetElement<tk2dTextMesh>("*/Content/Star/Result");
		_labelFeedback = GetElement<tk2dTextMesh>("*/Banner/Moves");

		_labelHomeTeam = GetElement<tk2dTextMesh>("*/Team1");
		_labelAwayTeam = GetElement<tk2dTextMesh>("*/Team2");

		_flagHomeTeam = GetElement<tk2dSprite>("*/Team1/Flags/Flag Sprite");
		_flagAwayTeam = GetElement<tk2dSprite>("*/Team2/Flags/Flag Sprite");

		_labelAnthem = GetElement<tk2dTextMesh>("*/Button Music/Content/Text");
	}

	protected override void  OnViewEnabled ()
	{
		_labelAnthem.text = GetText("Shared/Button/Music");
        buttonMusic.UpdateVisability();
	}

	protected override void  OnViewDisabled ()
	{
	}

	public void SetContents(LevelSettings pLevel, int pTurns, bool pIsHomeTeam, bool pCheated)
	{
		bool goToNextLevel = LevelDatabase.GetNextLevel(pLevel) != null;

		// This is the number of turns over the target, floored at zero. With a target of 10, 11
		// turns gives 1, 12 gives 2 and 13 gives 3, which select Feedback-5, Feedback-2 and
		// Feedback-3.
		int diff = Math.Max(pTurns - pLevel.turns, 0);

		_labelResult.text = "" + pTurns;

		// The star shows only when the turns are at or below the target, which matches the STAR
		// rule in LevelSettings.state.
		if (pTurns < pLevel.turns)
		{
			_spriteStar.renderer.enabled = true;
			_labelFeedback.text = GetText("LevelEnd/Feedback-4");
		}
		else
		{
			if (diff == 0)
			{
				_spriteStar.renderer.enabled = true;
				_labelFeedback.text = string.Format(GetText("LevelEnd/Feedback-1"), diff);
			}
			else if (diff == 1)
			{
				_spriteStar.renderer.enabled = false;
				_labelFeedback.text = string.Format(GetText("LevelEnd/Feedback-5"), diff);
			}
			else if (diff <= 2)
			{
				_spriteStar.renderer.enabled = false;
				_labelFeedback.text = string.Format(GetText("LevelEnd/Feedback-2"), diff);
			}
			else
			{
				_spriteStar.renderer.enabled = false;
				_labelFeedback.text = string.Format(GetText("LevelEnd/Feedback-3"), diff);
			}
		}

		// Country names are localized text keys built from each team's short name.
		_labelHomeTeam.text = GetText("Country-" + pLevel.homeTeam.teamShortName);
		pLevel.homeTeam.flagSprite.Apply(_flagHomeTeam);
		_labelAwayTeam.text = GetText("Country-" + pLevel.awayTeam.teamShortName);
		pLevel.awayTeam.flagSprite.Apply(_flagAwayTeam);

		// The home button is shown only when GetNextLevel finds a following level.
		buttonHome.gameObject.SetActive(goToNextLevel);
    }
}
