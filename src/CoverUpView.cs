/*
 * A view with no elements or behaviour of its own beyond what View supplies.
 */
using Hello.Validation;
using CalmefenSequences;

public class CoverUpView : View
{
	private CalmefenSequence _sequence;

	protected override void OnValidateGUIElement(ValidationResultHandler pResultHandler)
	{
	}

	protected override void OnViewEnabled()
	{
	}

	protected override void OnViewDisabled()
	{
	}
}
