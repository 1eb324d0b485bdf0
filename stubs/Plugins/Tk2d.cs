// Stand-in for 2D Toolkit (tk2d): text meshes, sprites, UI items, cameras and the UI manager, without rendering; clicks come from Host.Click.
using System;
using UnityEngine;

public class tk2dSpriteCollectionData : UnityEngine.Object
{
}

public class tk2dFontData : UnityEngine.Object
{
}

public class tk2dTextMesh : MonoBehaviour
{
	[SerializeField] string _text = "";
	[SerializeField] tk2dFontData _font;

	public string text { get { return _text; } set { _text = value; } }
	public tk2dFontData font { get { return _font; } set { _font = value; } }
}

public class tk2dSprite : MonoBehaviour
{
	public tk2dSpriteCollectionData collection;
	public int spriteId;
	public string spriteName;
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;

	public void SetSprite(string pName)
	{
		spriteName = pName;
	}

	public void SetSprite(int pId)
	{
		spriteId = pId;
		spriteName = null;
	}

	public void SetSprite(tk2dSpriteCollectionData pCollection, int pId)
	{
		collection = pCollection;
		SetSprite(pId);
	}
}

public class tk2dUIItem : MonoBehaviour
{
	public event Action OnDown;
	public event Action OnUp;
	public event Action OnClick;

	internal void RaiseClick()
	{
		if (OnDown != null)
			OnDown();
		if (OnUp != null)
			OnUp();
		if (OnClick != null)
			OnClick();
	}
}

public class tk2dUICamera : MonoBehaviour
{
}

public class tk2dCamera : MonoBehaviour
{
	public int nativeResolutionWidth = 960;
	public int nativeResolutionHeight = 640;
}

public class tk2dUIManager : MonoBehaviour
{
	static tk2dUIManager _instance;

	public static tk2dUIManager Instance
	{
		get
		{
			if (_instance == null)
				_instance = FindObjectOfType<tk2dUIManager>();
			if (_instance == null)
				_instance = new GameObject("tk2dUIManager").AddComponent<tk2dUIManager>();
			return _instance;
		}
	}
}
