/*
 * Home screen view. Validation looks up the play, music and language buttons and the music label.
 * Enabling the view localizes that label and refreshes the music button's visibility, and
 * SetLanguageSprite puts a given icon on the language button.
 */
using Hello.Validation;

public class HomeView : LocalizedView
{
	internal SimpleButton buttonPlay;
	internal ExternalMusicButton buttonMusic;
	internal SimpleButton buttonLanguageSwap;

	tk2dTextMesh buttonMusicText;

	protected override void OnValidateGUIElement(ValidationResultHandler pResultHandler)
	{
		buttonPlay = this.GetElement<SimpleButton>("*/Button Play");
		buttonMusic = this.GetElement<ExternalMusicButton>("*/Button Music");
		buttonMusicText = this.GetElement<tk2dTextMesh>("*/Button Music/Content/Text");
		buttonLanguageSwap = this.GetElement<SimpleButton>("*/Button Language Swap");
	}

	protected override void OnViewEnabled()
	{
		buttonMusicText.text = GetText("Shared/Button/Music");
		buttonMusic.UpdateVisability();
	}

	protected override void OnViewDisabled()
	{

	}

	public void SetLanguageSprite(IconDefinition pSprite)
	{
		var xSprite = buttonLanguageSwap.GetComponent<tk2dSprite>();

		// Skipped when the language button carries no tk2dSprite.
		if (xSprite != null)
		{
			pSprite.Apply(xSprite);
		}
	}
}
