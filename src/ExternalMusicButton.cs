public class ExternalMusicButton : SimpleButton
{
	public void UpdateVisability()
	{
		gameObject.SetActive(!string.IsNullOrEmpty(ApplicationSettings.musicURL));
	}
}
