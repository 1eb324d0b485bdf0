/*
 * Level grid for one pack. Validation collects 24 buttons in row-major order, and enabling the
 * view gives button i the state of level i + 1 in the pack set by SetContent. A click reports the
 * button's zero-based index through OnSelectLevel, and the show and hide methods stagger each
 * button's animation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using RenvaTra.ChainReaction;

public class SelectLevelView : LocalizedView
{
	public Action<Int32> OnSelectLevel;

	private LevelPack _pack;
	private List<LevelButton> buttons;

	private tk2dTextMesh _labelHeadline;

    public SimpleButton buttonHome { get; set; }

    private Transform[] trophies;

	protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
	{
        buttonHome = GetElement<SimpleButton>("*/Button Home");

		buttons = new List<LevelButton>();

		trophies = new Transform[] { GetElement<Transform>("*/Trophy1 GUI"), GetElement<Transform>("*/Trophy2 GUI"), GetElement<Transform>("*/Trophy3 GUI") };

		// Rows 1 to 4 and columns 1 to 6 produce buttons 0 to 23; row 2, column 1 is index 6,
		// which shows level 7.
		for (int row = 1; row <= 4; row++)
		{
			for (int column = 1; column <= 6; column++)
			{
				LevelButton level = GetElement<LevelButton>(string.Format("*/LevelRow-{0}/LevelButton-{1}", row, column));
				buttons.Add(level);
			}
		}

		_labelHeadline = GetElement<tk2dTextMesh>("*/Headline");
	}

	protected override void OnViewEnabled()
	{
		int total = 0;
		for (int i = 0; i < buttons.Count; ++i)
		{
			LevelButton button = buttons[i];
			button.onClick = OnClickLevelButton;
			button.SetState(LevelDatabase.GetLevelState(_pack, i + 1));
			button.SetText("" + (i + 1));
			total += 1;
		}

		_labelHeadline.text = GetText("LevelSelect/Title");
	}

	protected override void OnViewDisabled()
	{
		foreach (LevelButton button in buttons)
		{
			button.onClick = null;
		}
	}

	private void OnClickLevelButton(SimpleButton pButton)
	{
		// FindIndex returns -1 if the clicked button is not in the list.
		OnSelectLevel(
			buttons.FindIndex(delegate(LevelButton p)
			{
				return p == pButton;
			})
		);
	}

	public void SetContent(LevelPack pPack)
	{
		_pack = pPack;

		for (int i = 0; i < trophies.Length; i++)
		{
			trophies[i].gameObject.SetActive(i == 2);
		}
	}

	public void ShowButtons()
	{
		int i = 0;
		foreach (LevelButton button in buttons)
		{
			// Each button starts 0.015 s after the one before it, so the last of the 24 waits
			// 0.345 s.
			button.Show(i * 0.015f);
			++i;
		}
	}

	public void HideButtons()
	{
		int i = 0;
		foreach (LevelButton button in buttons)
		{
			button.Hide(i * 0.015f);
			++i;
		}
	}
}
