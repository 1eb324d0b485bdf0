/*
 * Button with press feedback: OnDown and OnUp replace the running scale animation on
 * animationTarget and disable uiItem until it ends. OnClick plays the click sound and calls
 * onClick. Update drives the animation chain, and subclasses override animationTarget and the
 * empty Show and Hide.
 */
using UnityEngine;
using Hello.Validation;
using System;
using RenvaTra.ProgrammableResource;
using RenvaTra.ChainReaction;

public class SimpleButton : AbstractCustomButton {

	public Action<SimpleButton> onClick;

	private AudioSetting _audioClick;

	protected ChainReaction _animationChain = new ChainReaction();
    
    public float scaleMax = 1.3f;
	
	protected override void OnValidateGUIElement(ValidationResultHandler pResultHandler)
	{
		// The click sound is looked up by name during GUI validation, so OnClick relies on
		// validation having run.
		_audioClick = PRDatabase.GetFirstAttribute<AudioSetting>(p=> p.name == "Click");
	}

    public void Reset()
    {
        transform.localScale = Vector3.zero;
        _animationChain.Clear();
    }

    protected override void OnDown() {
        uiItem.enabled = false;
        _animationChain.Clear();
        // A press grows from the current scale to scaleMax in 0.10 s; release always starts from
        // scaleMax and shrinks to one in 0.15 s.
        _animationChain.Add(new ChainReactionLerpEvent<Vector3>(animationTarget.localScale, Vector3.one * scaleMax, 0.10f, Vector3.Lerp) { OnChange = pValue => { animationTarget.localScale = pValue; } });
        _animationChain.AddAction(() => uiItem.enabled = true);
	}

	protected override void OnUp() {
        uiItem.enabled = false;
        _animationChain.Clear();
        _animationChain.Add(new ChainReactionLerpEvent<Vector3>(Vector3.one * scaleMax, Vector3.one, 0.15f, Vector3.Lerp) { OnChange = pValue => { animationTarget.localScale = pValue; } });
        _animationChain.AddAction(() => uiItem.enabled = true);
    }

	protected override void OnClick() {
		_audioClick.Play();
		if(onClick != null)
			onClick(this);
	}

    public virtual void Show(float pDelay) 
    { }

    public virtual void Hide(float pDelay) 
    { }

    void Update()
    {
        _animationChain.Update();
    }

    protected virtual Transform animationTarget
    {
        get { return transform; }
    }
}
