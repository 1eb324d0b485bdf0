/*
 * Champion screen view. Element references are looked up by path during validation. Enabling the
 * view localizes the music label and the headline suffix and refreshes the music button, and
 * SetContent picks the pack-specific headline.
 */
using Hello.Validation;

public class ChampionView : LocalizedView
{
	internal SimpleButton buttonHome;
	internal ExternalMusicButton buttonMusic;

	tk2dTextMesh _labelAnthem;
	tk2dTextMesh _labelheadline1;
	tk2dTextMesh _labelheadline2;

	protected override void OnValidateGUIElement(ValidationResultHandler pResultHandler)
	{
		buttonHome = this.GetElement<SimpleButton>("*/Button Home");
		buttonMusic = this.GetElement<ExternalMusicButton>("*/Button Music");
		_labelAnthem = this.GetElement<tk2dTextMesh>("*/Button Music/Content/Text");
		_labelheadline1 = this.GetElement<tk2dTextMesh>("*/Label-Headline-1");
		_labelheadline2 = this.GetElement<tk2dTextMesh>("*/Label-Headline-2");
	}

	protected override void OnViewEnabled()
	{	
		_labelAnthem.text = GetText("Shared/Button/Music");
		_labelheadline2.text = GetText("Champion/Suffix");
		buttonMusic.UpdateVisability();
	}

	protected override void OnViewDisabled()
	{
	}

	public void SetContent(LevelPack pPack)
	{
		// Keys are one-based: pack index 0 reads the key "Champion/Pack-1".
		string xText = GetText(string.Format("Champion/Pack-{0}", pPack.index + 1));
		_labelheadline1.text = xText;
	}
}
