/*
 * Team selection grid that fills up to 24 flag buttons from the team sequence given to SetContent
 * and passes the clicked team to OnSelectTeam.
 */
using System;
using System.Collections.Generic;
using RenvaTra.ChainReaction;

public class SelectTeamView : LocalizedView
{
	public Action<TeamSettings> OnSelectTeam;

	private List<TeamFlagButton> buttons;

	private tk2dTextMesh _labelHeadline;

	public SimpleButton buttonHome { get; set; }

	private IEnumerable<TeamSettings> _teams;

	protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
	{
		buttonHome = GetElement<SimpleButton>("*/Button Home");

		buttons = new List<TeamFlagButton>();
		for (int row = 1; row <= 4; row++)
		{
			for (int column = 1; column <= 6; column++)
			{
				TeamFlagButton button = GetElement<TeamFlagButton>(string.Format("*/TeamRow-{0}/TeamButton-{1}", row, column));
				buttons.Add(button);
			}
		}

		_labelHeadline = GetElement<tk2dTextMesh>("*/Headline");
	}

	protected override void OnViewEnabled()
	{
		int count = 0;

		// Teams fill the buttons in enumeration order, and any team past the 24th is skipped.
		// SetContent must run before the view is enabled, because _teams is enumerated here.
		foreach (TeamSettings team in _teams)
		{
			if (count >= buttons.Count)
				break;

			TeamFlagButton button = buttons[count];
			// Copying the team gives each click delegate its own team instead of the shared loop
			// variable.
			TeamSettings teamX = team;
			button.SetContent(team.flagSprite);
			button.onClick = delegate(SimpleButton pButton)
			{
				OnClickTeamButton(teamX);
			};

			count += 1;
		}

		_labelHeadline.text = GetText("TeamSelect/Title");
	}

	protected override void OnViewDisabled()
	{
		foreach (TeamFlagButton button in buttons)
		{
			button.onClick = null;
		}
	}

	private void OnClickTeamButton(TeamSettings pTeam)
	{
		OnSelectTeam(pTeam);
	}

	public void SetContent(IEnumerable<TeamSettings> pTeams)
	{
		_teams = pTeams;
	}

	public void ShowButtons()
	{
		int i = 0;
		foreach (TeamFlagButton button in buttons)
		{
			// Buttons start 0.015 s apart, the same stagger the level grid uses.
			button.Show(i * 0.015f);
			++i;
		}
	}

	public void HideButtons()
	{
		int i = 0;
		foreach (TeamFlagButton button in buttons)
		{
			button.Hide(i * 0.015f);
			++i;
		}
	}
}
