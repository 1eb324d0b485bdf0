/*
 * Holds tunable timing values for animation speed and for ball movement and shooting as a
 * programmable resource asset; OnGenerate does no validation or setup.
 */
using UnityEngine;
using RenvaTra;
using RenvaTra.InCommon;
using RenvaTra.ProgrammableResource;

public class ActionSettings : PRScriptableObject
{
	public float animationTimeScale = 1f;

	public float ballMoveTime = 0.2f;
	public float ballMoveTimeMin = 0.15f;
	public float ballMoveTimeMax = 0.45f;
	public float ballShootTime = 0.2f;
    public float animationShootDelay = 1f;

	public override void OnGenerate(OperationResultHandler pHandler)
	{
	}
}
