/*
 * Shared popup view whose content comes from a PopupFlow. SetContent fills the three labels, keeps
 * the flow's callbacks, shows each button only when its callback exists and makes one illustration
 * section visible by identifier. ShowInstructions builds such a flow from localized keys. Button
 * handlers are attached while the view is enabled, and are detached and reset when it is disabled.
 */
using System;
using System.Collections.Generic;
using Hello.Validation;
using UnityEngine;

public class GenericPopupView : LocalizedView
{
	/// <summary>
	/// These identifiers select a section; ERROR has no section entry, so it shows none.
	/// </summary>
	public const string BLOCKER = "Blocker";
	public const string DRIBBLER = "Dribbler";
	public const string TURRET = "Turret";
	public const string SUPERSHOT = "SuperShot";
	public const string PACK = "Pack";
	public const string ERROR = "Error";
	public const string PASS = "Pass";
	public const string TOGGLE = "Toggle";
	public const string STANDARD = "Standard";

	internal SimpleButton buttonContinue;
	internal SimpleButton buttonCancel;

	tk2dTextMesh _labelTitle;
	tk2dTextMesh _labelInfo;
	tk2dTextMesh _labelExtra;

	Action OnContinue;
	Action OnCancel;

	/// <summary>
	/// Maps each identifier to its section transform and is filled during validation.
	/// </summary>
	Dictionary<string, Transform> _sections;

	protected override void OnValidateGUIElement(ValidationResultHandler pResultHandler)
	{
		buttonContinue = this.GetElement<SimpleButton>("*/Button-OK");
		buttonCancel = this.GetElement<SimpleButton>("*/Button-Cancel");

		_labelTitle = this.GetElement<tk2dTextMesh>("*/Text-Title");
		_labelInfo = this.GetElement<tk2dTextMesh>("*/Text-Info");
		_labelExtra = this.GetElement<tk2dTextMesh>("*/Text-Extra");

		_sections = new Dictionary<string, Transform>
		{
			{ BLOCKER, this.GetElement<Transform>("*/Sections/Blocker") },
			{ DRIBBLER, this.GetElement<Transform>("*/Sections/Dribbler") },
			{ TURRET, this.GetElement<Transform>("*/Sections/Turret") },
			{ PACK, this.GetElement<Transform>("*/Sections/Pack") },
			{ SUPERSHOT, this.GetElement<Transform>("*/Sections/SuperShot") },
			{ PASS, this.GetElement<Transform>("*/Sections/Pass") },
			{ TOGGLE, this.GetElement<Transform>("*/Sections/Toggle") },
			{ STANDARD, this.GetElement<Transform>("*/Sections/Standard") },
		};
	}

	protected override void OnViewEnabled()
	{
		buttonContinue.onClick = OnClickContinue;
		buttonCancel.onClick = OnClickCancel;
	}

	protected override void OnViewDisabled()
	{
		buttonContinue.onClick = null;
		buttonCancel.onClick = null;
		buttonCancel.Reset();
		buttonContinue.Reset();
	}

	public void SetContent(PopupFlow pFlow)
	{
		_labelTitle.text = pFlow.title;
		_labelInfo.text = pFlow.info;
		_labelExtra.text = pFlow.extra;

		OnContinue = pFlow.OnContinue;
		OnCancel = pFlow.OnCancel;
		// Hiding a button whose callback is null keeps it from being clicked.
		buttonContinue.gameObject.SetActive(pFlow.OnContinue != null);
		buttonCancel.gameObject.SetActive(pFlow.OnCancel != null);

		ShowSection(pFlow.identifier);
	}

	/// <summary>
	/// Every section is hidden first, so at most one is visible. An identifier with no entry, such
	/// as ERROR, leaves all of them hidden.
	/// </summary>
	void ShowSection(string pKey)
	{
		foreach (var xSection in _sections)
		{
			xSection.Value.gameObject.SetActive(false);
		}

		if (_sections.ContainsKey(pKey))
		{
			_sections[pKey].gameObject.SetActive(true);
		}
	}

	void OnClickContinue(SimpleButton pButton)
	{
		OnContinue();
	}

	void OnClickCancel(SimpleButton pButton)
	{
		OnCancel();
	}

	public void ShowInstructions(string pIdentifier, Action pOnContinue)
	{
		// Keys follow the identifier, so "Blocker" reads "Popup/Blocker/Title" and
		// "Popup/Blocker/Info". With no cancel callback, the cancel button is hidden.
		var xFlow = new PopupFlow
		{
			identifier = pIdentifier,
			title = GetText(string.Format("Popup/{0}/Title", pIdentifier)),
			info = GetText(string.Format("Popup/{0}/Info", pIdentifier)),
			extra = string.Empty,

			OnContinue = pOnContinue
		};

		SetContent(xFlow);
	}
}
