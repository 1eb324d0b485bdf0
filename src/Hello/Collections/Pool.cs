using System;
using System.Collections.Generic;

namespace Hello.Collections
{
	public class Pool
	{
		Dictionary<string, object> _collections = new Dictionary<string, object>();

		static string Key<T>(string pKey)
		{
			return typeof(T).FullName + "/" + pKey;
		}

		public void AddPrefab<T>(T pPrefab, string pKey, Action<T, PoolCollection<T>> pOnGet, Action<T> pOnReturn, Func<T, T> pCreate, int pPreCreate) where T : class
		{
			_collections[Key<T>(pKey)] = new PoolCollection<T>(pPrefab, pOnGet, pOnReturn, pCreate, pPreCreate);
		}

		public PoolCollection<T> GetPoolCollection<T>(string pKey) where T : class
		{
			object collection;
			_collections.TryGetValue(Key<T>(pKey), out collection);
			return collection as PoolCollection<T>;
		}

		public T GetOrCreate<T>(string pKey) where T : class
		{
			return GetPoolCollection<T>(pKey).GetOrCreate();
		}

		public void Return<T>(T pObject, string pKey) where T : class
		{
			GetPoolCollection<T>(pKey).Return(pObject);
		}

		public void RemovePoolCollection<T>(string pKey) where T : class
		{
			_collections.Remove(Key<T>(pKey));
		}
	}
}
