/*
 * Pooled visual for a GridNode: a type mark sprite and four direction line sprites, looked up by
 * path during validation. SetState picks the mark sprite for the node type and turns each line's
 * renderer on or off. Focus, Show and Hide each clear the single ChainReaction and queue one lerp
 * that Update advances every frame, so starting a new animation cancels the running one. Focus
 * scales and tints the mark, while Show and Hide fade the alpha of every sprite.
 */
using Hello;
using Hello.Validation;
using RenvaTra.ChainReaction;
using UnityEngine;

using RenvaTra;

public class GridNodeGraphics : ValidatableMonoBehaviour
{
	const string SPRITE_MARK_DEFAULT = "game_default";
	const string SPRITE_MARK_SHOOT = "game_shoot";
	const string SPRITE_MARK_TOGGLE = "game_reverse";
	const string SPRITE_MARK_PASS = "game_pass";

	const float SCALE_MAX = 1.3f;
	const float SCALE_TIME = 0.11f;

	tk2dSprite _lineUp;
	tk2dSprite _lineLeft;
	tk2dSprite _lineRight;
	tk2dSprite _lineDown;

	tk2dSprite _markSprite;
	Vector3 _markDefaultScale;

	const float FADE_TIME = 1;

	public Color highlightColor = Color.cyan;

	Color fadeColorShow = new Color(1, 1, 1, 1f);
	Color fadeColorHide = new Color(1, 1, 1, 0f);

	protected override void OnValidateComponent(ValidationResultHandler pResultHandler)
	{
		_lineUp = this.GetElement<tk2dSprite>("*/Lines/Up");
		_lineLeft = this.GetElement<tk2dSprite>("*/Lines/Left");
		_lineRight = this.GetElement<tk2dSprite>("*/Lines/Right");
		_lineDown = this.GetElement<tk2dSprite>("*/Lines/Down");
		
		_markSprite = this.GetElement<tk2dSprite>("*/Marks/Normal");
		
		// The default scale is captured here so that focus scaling is always relative to it.
		_markDefaultScale = _markSprite.scale;
	}

	public void SetState(GridNode.NodeType pNodeType, bool[] pNodeLines)
	{
		switch (pNodeType)
		{
		case GridNode.NodeType.DEFAULT:
		default:
			_markSprite.SetSprite(SPRITE_MARK_DEFAULT);
			break;
		case GridNode.NodeType.SHOOT:
			_markSprite.SetSprite(SPRITE_MARK_SHOOT);
			break;
		case GridNode.NodeType.TOGGLE:
			_markSprite.SetSprite(SPRITE_MARK_TOGGLE);
			break;
		case GridNode.NodeType.PASS:
			_markSprite.SetSprite(SPRITE_MARK_PASS);
			break;
		}

		// pNodeLines needs at least four entries: index 0 up, 1 left, 2 right, 3 down.
		_lineUp.renderer.enabled = pNodeLines[0];
		_lineLeft.renderer.enabled = pNodeLines[1];
		_lineRight.renderer.enabled = pNodeLines[2];
		_lineDown.renderer.enabled = pNodeLines[3];
	}

	public void Focus(bool pEnabled)
	{
		if (pEnabled)
		{
			Change(0, 1);
		}
		else
		{
			Change(1, 0);
		}
	}

	ChainReaction _chain = new ChainReaction();

	public void Change(float pFrom, float pTo)
	{
		if (_chain != null)
		{
			_chain.Clear();
		}

		_chain.Add(new ChainReactionLerpEvent<float>(pFrom, pTo, SCALE_TIME, Mathf.Lerp)
		{
			OnChange = delegate (float pValue)
			{
				// At pValue 1 the mark is 1.3 times its default scale and fully tinted; the lerp
				// takes 0.11 seconds.
				_markSprite.scale = Vector3.Lerp(_markDefaultScale, _markDefaultScale * SCALE_MAX, pValue);
				_markSprite.color = Color.Lerp(Color.white, highlightColor, pValue);
			}
		});
	}

	public void Lock(bool pValue)
	{
	}
	
	void Update()
	{
		_chain.Update();
	}

	public void Show()
	{
		if (_chain != null)
		{
			_chain.Clear();
		}

		// Show fades in over 0.5 seconds, while Hide fades out over FADE_TIME, 1 second.
		_chain.Add(new ChainReactionLerpEvent<float>(0, 1, 0.5f, Mathf.Lerp)
		{
			OnChange = delegate (float pValue) 
			{
				ChangeAllSpriteColors(fadeColorHide, fadeColorShow, pValue);
			}
		});
	}

	public void Hide()
	{
		if (_chain != null)
		{
			_chain.Clear();
		}

		_chain.Add(new ChainReactionLerpEvent<float>(0, 1, FADE_TIME, Mathf.Lerp)
		{
			OnChange = delegate (float pValue) 
			{
				ChangeAllSpriteColors(fadeColorShow, fadeColorHide, pValue);
			}
		});
	}


	public void HideInstant()
	{
		// Applies the faded-out colours at once without clearing _chain.
		ChangeAllSpriteColors(fadeColorShow, fadeColorHide, 1);
	}

	void ChangeAllSpriteColors(Color pSource, Color pTarget, float pValue)
	{
		// The fade colours are white, so this also replaces any focus tint on the mark.
		_markSprite.color = Color.Lerp(pSource, pTarget, pValue);

		_lineUp.color = Color.Lerp(pSource, pTarget, pValue);
		_lineLeft.color = Color.Lerp(pSource, pTarget, pValue);
		_lineRight.color = Color.Lerp(pSource, pTarget, pValue);
		_lineDown.color = Color.Lerp(pSource, pTarget, pValue);
	}
}
