/*
 * Flag button that animates its Flag sprite: SetContent hides the flag and swaps its sprite id,
 * Show pops it in and Hide shrinks it away. Show and Hide each wait a delay first and turn input
 * off while animating.
 */
using RenvaTra.ChainReaction;
using Hello.Validation;
using UnityEngine;

public class TeamFlagButton : SimpleButton
{
    private tk2dSprite _flag;

    protected override void OnValidateComponent(ValidationResultHandler pResultHandler)
    {
        base.OnValidateComponent(pResultHandler);
        _flag = GetElement<tk2dSprite>("*/Flag");
    }

    protected override Transform animationTarget
    {
        get { return _flag.transform; }
    }

    public void SetContent(IconDefinition flagSprite)
    {
        animationTarget.localScale = Vector3.zero;
        // Only the sprite id is applied, so the flag keeps its current collection.
        _flag.SetSprite(flagSprite.spriteDefinitionID);
    }

    public override void Show(float pDelay) {
        animationTarget.localScale = Vector3.zero;
        _animationChain.Clear();
        _animationChain.AddAction(() => uiItem.enabled = false);
        _animationChain.AddDelay(pDelay);
        _animationChain.Add(new ChainReactionLerpEvent<float>(0, 1, 0.08f, Mathf.Lerp) { OnChange = pValue => { animationTarget.localScale = Vector3.one * pValue; } });
        _animationChain.AddAction(() => uiItem.enabled = true);
    }

    public override void Hide(float pDelay) {
        _animationChain.Clear();
        _animationChain.AddAction(() => uiItem.enabled = false);
        _animationChain.AddDelay(pDelay);
        // Unlike Show, no step re-enables uiItem after shrinking.
        _animationChain.Add(new ChainReactionLerpEvent<float>(1, 0, 0.08f, Mathf.Lerp) { OnChange = pValue => { animationTarget.localScale = Vector3.one * pValue; } });
    }
}
