/*
 * Pack selection screen with two pack buttons, a home button and a restore button. Enabling the
 * view fills button i from the pack whose index is i, with a localized title and a collected/total
 * star count. A click reports the zero-based button index through OnSelectPack.
 */
using System;
using System.Collections.Generic;
using RenvaTra.ChainReaction;

public class SelectPackView : LocalizedView
{
	public Action<Int32> OnSelectPack;

	private List<PackButton> buttons;

	internal SimpleButton buttonHome;
	internal SimpleButton buttonRestore;
	private tk2dTextMesh buttonRestoreTitle;

	private tk2dTextMesh labelHeadline;
	private List<LevelPack> _packs;

	protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
	{
		buttonRestore = GetElement<SimpleButton>("*/Button-Restore");
		buttonRestoreTitle = GetElement<tk2dTextMesh>("*/Button-Restore/Title");

		buttonHome = GetElement<SimpleButton>("*/Button Home");

		buttons = new List<PackButton>();
		for (int row = 1; row <= 1; row++)
		{
			for (int column = 1; column <= 2; column++)
			{
				PackButton pack = GetElement<PackButton>(string.Format("*/PackRow-{0}/PackButton-{1}", row, column));
				buttons.Add(pack);
			}
		}

		labelHeadline = GetElement<tk2dTextMesh>("*/Headline");
	}

	protected override void OnViewEnabled()
	{
		for (int i = 0; i < buttons.Count; ++i)
		{
			PackButton button = buttons[i];
			// GetPackByIndex returns null when no pack has this index, so packs with indices 0 and
			// 1 must exist before the view is enabled.
			LevelPack pack = LevelDatabase.GetPackByIndex(i);

			button.onClick = OnClickPackButton;

			// Title keys are one-based: pack index 0 reads PackSelect/Pack-1.
			string title = GetText(string.Format("PackSelect/Pack-{0}", pack.index + 1));
			string progress = string.Format("{0}/{1}", pack.GetCollectedStars(), pack.GetTotalStars());

			button.SetContent(title, progress);
			button.SetState(pack.state);
		}

		labelHeadline.text = GetText("PackSelect/Title");

		buttonRestoreTitle.text = GetText("PackSelect/Restore");
	}

	protected override void OnViewDisabled()
	{
		foreach (PackButton button in buttons)
		{
			button.onClick = null;
		}
	}

	private void OnClickPackButton(SimpleButton pButton)
	{
		OnSelectPack(
			buttons.FindIndex(delegate(PackButton p)
			{
				return p == pButton;
			})
		);
	}

	public void SetPacks(List<LevelPack> pPacks)
	{
		_packs = pPacks;
	}

	/// <summary>
	/// Showing and hiding here only toggles the restore button; the pack buttons are left as they
	/// are.
	/// </summary>
	public void ShowButtons()
	{
		buttonRestore.gameObject.SetActive(true);
	}

	public void HideButtons()
	{
		buttonRestore.gameObject.SetActive(false);
	}
}
