/*
 * Spins a spinner on each view update; Dispose destroys the view's GameObject.
 */
using Hello.Validation;
using UnityEngine;

public class LoadingView : View
{
	Transform _spinner;

	protected override void OnValidateGUIElement(ValidationResultHandler pResultHandler)
	{
		_spinner = this.GetElement<Transform>("*/Spinner");
	}

	protected override void OnViewEnabled()
	{

	}

	protected override void OnViewDisabled()
	{

	}

	protected override void UpdateView()
	{
		// The rotation is frame-rate independent at 45 degrees per second, so a 1/60 second frame
		// turns it 0.75 degrees.
		_spinner.Rotate(Vector3.forward, -45.0f * Time.deltaTime);
	}

	public void Dispose()
	{
		Destroy(gameObject);
	}
}
