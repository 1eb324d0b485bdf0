/*
 * Base view with empty lifecycle hooks that adds GetText, which reads localized strings from
 * ApplicationGlobalizer by key.
 */
using Hello.Validation;

public class LocalizedView : View
{
	protected override void OnValidateGUIElement(ValidationResultHandler pResultHandler)
	{
	}

	protected override void OnViewEnabled()
	{
	}

	protected override void OnViewDisabled()
	{
	}

	protected string GetText(string pKey)
	{
		return ApplicationGlobalizer.GetString(pKey);
	}
}
