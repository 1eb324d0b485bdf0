/*
 * Pause screen that finds its home, replay, next and music buttons by path. It refreshes the music
 * button's label and visibility whenever it is enabled and shows the current level number.
 */
using RenvaTra.ChainReaction;

public class MatchPauseView : LocalizedView
{
	internal SimpleButton buttonHome;
	internal SimpleButton buttonReplay;
	internal SimpleButton buttonNext;
	internal ExternalMusicButton buttonMusic;

	private tk2dTextMesh _labelLevel;

	private tk2dTextMesh _labelAnthem;

	protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
	{
		buttonHome = GetElement<SimpleButton>("*/Button Home");
		buttonReplay = GetElement<SimpleButton>("*/Button Replay");
		buttonNext = GetElement<SimpleButton>("*/Button Play");
		buttonMusic = GetElement<ExternalMusicButton>("*/Button Music");

		_labelLevel = GetElement<tk2dTextMesh>("*/Level");

		_labelAnthem = GetElement<tk2dTextMesh>("*/Button Music/Content/Text");
	}

	protected override void  OnViewEnabled ()
	{
		_labelAnthem.text = GetText("Shared/Button/Music");
        buttonMusic.UpdateVisability();
	}

	protected override void  OnViewDisabled ()
	{
	}

	public void SetLevel(LevelSettings pLevel)
	{
		// The number comes from LevelSettings.levelID, which is parsed from the level asset's
		// name.
		_labelLevel.text = string.Format(GetText("Pause/Level-no"), pLevel.levelID);
	}
}
