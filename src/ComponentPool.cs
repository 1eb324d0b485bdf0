using UnityEngine;
using RenvaTra.ProgrammableResource;

public abstract class ComponentPool<T> : PRPool<T> where T : Component
{
	public override void OnReturnedToPool(T pInstance)
	{
		pInstance.gameObject.SetActive(false);
		pInstance.transform.parent = poolHome.transform;
	}

	public override void OnFetchedFromPool(T pInstance)
	{
		pInstance.gameObject.SetActive(true);
	}

	protected override void OnPoolCreated()
	{
	}
}
