using System.Text.RegularExpressions;

public static class ApplicationScenes
{
	public static bool isPlayableLevel(string pScene)
	{
		return pScene != null && Regex.IsMatch(pScene, @"^Level-\d+$");
	}
}
