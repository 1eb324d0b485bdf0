using UnityEngine;
using RenvaTra.InCommon;
using RenvaTra.ProgrammableValidation;

public abstract class Interactable : PVMonobehaviour, IInteractable
{
	public Vector3 position
	{
		get { return transform.position; }
	}

	public abstract void Focus(bool pValue);

	public abstract void Lock(bool pValue);

	public abstract void LookAt(Vector3 pTarget);

	protected override void OnValidation(OperationResultHandler pResultHandler)
	{
	}
}
