using System;
using System.Collections.Generic;

namespace Hello.Collections
{
	public class PoolCollection<T> where T : class
	{
		public List<T> InUse = new List<T>();
		public List<T> Free = new List<T>();

		T _prefab;
		Action<T, PoolCollection<T>> _onGet;
		Action<T> _onReturn;
		Func<T, T> _create;

		public PoolCollection(T pPrefab, Action<T, PoolCollection<T>> pOnGet, Action<T> pOnReturn, Func<T, T> pCreate, int pPreCreate)
		{
			_prefab = pPrefab;
			_onGet = pOnGet;
			_onReturn = pOnReturn;
			_create = pCreate;
			for (int i = 0; i < pPreCreate; i++)
				Free.Add(_create(_prefab));
		}

		public T GetOrCreate()
		{
			T obj;
			if (Free.Count > 0)
			{
				obj = Free[Free.Count - 1];
				Free.RemoveAt(Free.Count - 1);
			}
			else
			{
				obj = _create(_prefab);
			}

			InUse.Add(obj);
			_onGet(obj, this);
			return obj;
		}

		public void Return(T pObject)
		{
			if (!InUse.Remove(pObject))
				return;
			_onReturn(pObject);
			Free.Add(pObject);
		}
	}
}
