using Hello.Validation;

public abstract class AbstractCustomButton : ValidatableGUIElement
{
	public tk2dUIItem uiItem;

	protected abstract void OnValidateGUIElement(ValidationResultHandler pResultHandler);

	protected override void OnValidateComponent(ValidationResultHandler pResultHandler)
	{
		uiItem = GetComponent<tk2dUIItem>();
		uiItem.OnDown -= OnDown;
		uiItem.OnDown += OnDown;
		uiItem.OnUp -= OnUp;
		uiItem.OnUp += OnUp;
		uiItem.OnClick -= OnClick;
		uiItem.OnClick += OnClick;
		OnValidateGUIElement(pResultHandler);
	}

	protected virtual void OnDown()
	{
	}

	protected virtual void OnUp()
	{
	}

	protected virtual void OnClick()
	{
	}
}
