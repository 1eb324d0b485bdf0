/*
 * Static tuning values shared by the game: movement times in seconds and distances scaled by a
 * factor fixed at 1. Derived distances chain off interactionDistance 8.5, giving interactionLimit
 * 12.75, interactionReleaseLimit 4.25 and gridDistanceHalf 3.
 */
using UnityEngine;

public class GameSettings
{
	// Time Settings
	public static float playerMoveTime = 0.16f;
	/// <summary>
	/// The timing values are public static fields, so any code can change them at runtime.
	/// </summary>
	public static float playerDribbleTime = 0.24f;
	public static float playerRotateTime = 0.16f;
	public static float playerNodeSplitMoveTime = 0.10f;
	
	
	static float scale
	{
		get
		{
			return 1.0f;
		}
	}
	
	public static float unitQuarter
	{
		get
		{
			return scale * 0.25f;
		}
	}
	
	public static float unitHalf
	{
		get
		{
			return scale * 0.5f;
		}
	}
	
	public static float unitOne
	{
		get
		{
			return scale * 1;
		}
	}

	public static float unitTwo
	{
		get
		{
			return scale * 2;
		}
	}

	public static float unitThree
	{
		get
		{
			return scale * 3;
		}
	}
	
	public static float unitFour
	{
		get
		{
			return scale * 4;
		}
	}
	
	public static float snapping
	{
		get
		{
			return scale * 1;
		}
	}

	public static float interactionDistance
	{
		get
		{
			return scale * 8.5f;
		}
	}

	public static float gridDistance
	{
		get
		{
			return scale * 6;
		}
	}
	
	public static float gridDistanceHalf
	{
		get
		{
			return gridDistance * 0.5f;
		}
	}
	
	public static float interactionLimit
	{
		get
		{
			return interactionDistance * 1.5f;
		}
	}

	public static float interactionReleaseLimit
	{
		get
		{
			return interactionDistance * 0.5f;
		}
	}
	
	
	static GameObject _nodeGraphicsPrefab;

	public static GameObject nodeGraphicsPrefab
	{
		get
		{
			// Loaded from Resources on first access and cached; if the load fails it stays null
			// and every access retries.
			if (_nodeGraphicsPrefab == null)
				_nodeGraphicsPrefab = Resources.Load("Prefabs/NodeGraphics", typeof(GameObject)) as GameObject;
			
			return _nodeGraphicsPrefab;
		}
	}
}
