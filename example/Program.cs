// The start, doing Unity's part and no more: the first scene holds the GameObject with ApplicationPortal,
// and the engine runs frames. The game's log goes to standard output.
using UnityEngine;

class Program
{
	static void Main(string[] pArgs)
	{
		int frames = pArgs.Length > 0 ? int.Parse(pArgs[0]) : 300;

		Host.SetScene("Boot", () => new GameObject("ApplicationPortal", typeof(ApplicationPortal)));
		Host.LoadScene("Boot");
		Host.Frames(frames);

		var portal = Object.FindObjectOfType<ApplicationPortal>();
		System.Console.WriteLine(frames + " frames run; the game is in " + portal.statemachine.currentState.GetType().Name);
	}
}
