/*
 * Shows the in-match move counter, the target turn count and the super shot count, and can animate
 * that count upward one step at a time. The animation is a ChainReaction queue that UpdateView
 * advances. The queue is cleared when the view is enabled or disabled and whenever a new animation
 * starts.
 */
using RenvaTra;
using RenvaTra.ProgrammableResource;
using UnityEngine;
using System;
using RenvaTra.ChainReaction;

public class MatchHUDView : LocalizedView
{
	private const int MAX_TURNS = 99;

	private tk2dTextMesh _turnsLabel;
	private tk2dTextMesh _labelStar;
	internal SimpleButton buttonReplay;
	internal SimpleButton buttonPause;

	internal SimpleButton buttonSuperShot;
	private int _superShots;
	private tk2dTextMesh _labelSuperShot;

	private ChainReaction _animationChain = new ChainReaction();

	protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
	{
		_turnsLabel = GetElement<tk2dTextMesh>("*/Level");
		_labelStar = GetElement<tk2dTextMesh>("*/Star/Target");
		buttonReplay = GetElement<SimpleButton>("*/Replay");
		buttonPause = GetElement<SimpleButton>("*/Paus");

		buttonSuperShot = GetElement<SimpleButton>("*/Button-SuperShot");
		_labelSuperShot = GetElement<tk2dTextMesh>("*/Button-SuperShot/Text");
	}

	protected override void OnViewEnabled()
	{
		_animationChain.Clear();
	}

	protected override void OnViewDisabled()
	{
		_animationChain.Clear();
	}

	public void SetLevel(LevelSettings pLevel)
	{
		_labelStar.text = String.Format("{0}", pLevel.turns);
		SetTurns(0);
	}

	public void SetSuperShots(int pAmount, bool pAnimate = false)
	{
		if (pAnimate)
			AnimateSuperShots(_superShots, pAmount);
		else
			_labelSuperShot.text = string.Format("{0}", pAmount);

		_superShots = pAmount;
	}

	public void SetTurns(int pTurns)
	{
		// Counts above 99 display as "99+", so 120 turns reads 99+.
		if (pTurns > MAX_TURNS)
		{
			_turnsLabel.text = string.Format(GetText("HUD/Moves"), Mathf.Min(pTurns, MAX_TURNS) + "+");
		}
		else
		{
			_turnsLabel.text = string.Format(GetText("HUD/Moves"), pTurns);
		}
	}

	protected override void UpdateView()
	{
		_animationChain.Update();
	}

	/// <summary>
	/// Only increases are animated. Each step scales the button up to 1.4 over 0.14 s, shows the
	/// new number, waits 0.02 s and scales back over 0.07 s, so going from 2 to 4 shows 3 and then
	/// 4.
	/// </summary>
	private void AnimateSuperShots(int pFrom, int pTo)
	{
		_animationChain.Clear();

		if (pFrom >= pTo)
			return;

		float scaleAmount = 1.4f;
		float scaleTime = 0.14f;
		float counterTime = 0.02f;

		for (int i = pFrom + 1; i <= pTo; ++i)
		{
			// A for-loop variable is shared across iterations, so this copy gives each queued
			// action its own number.
			int current = i;

			_animationChain.Add(new ChainReactionLerpEvent<Vector3>(Vector3.one, Vector3.one * scaleAmount, scaleTime, Vector3.Lerp, null) {
                OnChange = (pValue) => {
                    buttonSuperShot.transform.localScale = pValue;
                }
            });

			_animationChain.AddAction(delegate ()
			{
				_labelSuperShot.text = string.Format("{0}", current);
			});

			_animationChain.AddDelay(counterTime);

			_animationChain.Add(new ChainReactionLerpEvent<Vector3>(Vector3.one * scaleAmount, Vector3.one, scaleTime * 0.5f, Vector3.Lerp, null) {
                OnChange = (pValue) => {
                    buttonSuperShot.transform.localScale = pValue;
                }
            });
		}
	}
}
