/*
 * Keeps two static external addresses and opens each one through Application.OpenURL; the fields
 * are public and static, so other code can replace them before either method runs.
 */
using UnityEngine;

public class ApplicationSettings
{
    public static string movieURL = "http://video.example/trailer";
    public static string musicURL = "https://itunes.apple.com/us/album/2014-fifa-world-cup-official/id880761297?uo=4";

    public static void OpenMusic()
    {
        Application.OpenURL(ApplicationSettings.musicURL);
    }

    public static void OpenMovie()
    {
        Application.OpenURL(ApplicationSettings.movieURL);
    }
}
