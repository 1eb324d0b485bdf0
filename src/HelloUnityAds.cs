using UnityEngine;
using UnityEngine.Advertisements;

public class HelloUnityAds : MonoBehaviour
{
	[SerializeField]
	string gameId = "1000000";

	public void Initialize()
	{
		Advertisement.Initialize(gameId);
	}
}
