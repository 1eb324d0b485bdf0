using UnityEngine;

public interface IInteractable
{
	Vector3 position { get; }

	void Lock(bool pValue);
}
