using Hello.Validation;
using RenvaTra.ChainReaction;
using UnityEngine;

public class LevelButton : SimpleButton
{
	private tk2dTextMesh _text;
	private tk2dSprite _icon;
	private LevelSettings.State _state;

	protected override void OnValidateComponent(ValidationResultHandler pResultHandler)
	{
		base.OnValidateComponent(pResultHandler);
		_text = GetElement<tk2dTextMesh>("*/Text");
		_icon = GetElement<tk2dSprite>("*/Icon");
	}

	private bool isLocked
	{
		get { return _state == LevelSettings.State.LOCKED; }
	}

	public void SetState(LevelSettings.State pState)
	{
		_state = pState;
		_icon.SetSprite("Level-" + pState);
		uiItem.enabled = !isLocked;
	}

	public void SetText(string pText)
	{
		_text.text = pText;
	}

	protected override void OnClick()
	{
		if (!isLocked)
			base.OnClick();
	}

	public override void Show(float pDelay)
	{
		animationTarget.localScale = Vector3.zero;
		_animationChain.Clear();
		_animationChain.AddAction(() => uiItem.enabled = false);
		_animationChain.AddDelay(pDelay);
		_animationChain.Add(new ChainReactionLerpEvent<float>(0, 1, 0.08f, Mathf.Lerp) { OnChange = pValue => { animationTarget.localScale = Vector3.one * pValue; } });
		_animationChain.AddAction(() => uiItem.enabled = !isLocked);
	}

	public override void Hide(float pDelay)
	{
		_animationChain.Clear();
		_animationChain.AddAction(() => uiItem.enabled = false);
		_animationChain.AddDelay(pDelay);
		_animationChain.Add(new ChainReactionLerpEvent<float>(1, 0, 0.08f, Mathf.Lerp) { OnChange = pValue => { animationTarget.localScale = Vector3.one * pValue; } });
	}
}
