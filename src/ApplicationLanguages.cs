public static class ApplicationLanguages
{
	public enum Languages
	{
		ENGLISH,
		CHINESE
	}
}
