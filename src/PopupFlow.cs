/*
 * Popup content for GenericPopupView; null callbacks hide the matching button.
 */
using System;
public class PopupFlow
{
	public string identifier;
	public string title = string.Empty;
	public string info = string.Empty;
	public string extra = string.Empty;
	public Action OnContinue;
	public Action OnCancel;
}
