using Hello.Validation;

public class PackButton : SimpleButton
{
	private tk2dTextMesh _title;
	private tk2dTextMesh _progress;
	private tk2dSprite _icon;

	protected override void OnValidateComponent(ValidationResultHandler pResultHandler)
	{
		base.OnValidateComponent(pResultHandler);
		_title = GetElement<tk2dTextMesh>("*/Title");
		_progress = GetElement<tk2dTextMesh>("*/Progress");
		_icon = GetElement<tk2dSprite>("*/Icon");
	}

	public void SetContent(string pTitle, string pProgress)
	{
		_title.text = pTitle;
		_progress.text = pProgress;
	}

	public void SetState(LevelPack.State pState)
	{
		_icon.SetSprite("Pack-" + pState);
	}
}
