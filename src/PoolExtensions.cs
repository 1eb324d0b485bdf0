using UnityEngine;
using RenvaTra.ProgrammableResource;

public static class PoolExtensions
{
	public static T GetPool<T>(this Component pSelf) where T : PRScriptableObject, IPRPool
	{
		T pool = PRDatabase.GetFirstAttribute<T>();

		if (pool == null)
		{
			Debug.LogError("no pool: " + typeof(T).Name, pSelf);
		}
		else if (!pool.exists)
		{
			pool.CreatePool(null);
		}

		return pool;
	}
}
