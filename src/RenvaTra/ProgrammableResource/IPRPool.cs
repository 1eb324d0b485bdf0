using UnityEngine;

namespace RenvaTra.ProgrammableResource
{
	public interface IPRPool
	{
		bool exists { get; }

		void CreatePool(Transform pPlaceToLive = null);
	}
}
