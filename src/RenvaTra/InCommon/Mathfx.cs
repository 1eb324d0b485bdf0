using UnityEngine;

namespace RenvaTra.InCommon
{
	public static class Mathfx
	{
		public static float Hermite(float pStart, float pEnd, float pValue)
		{
			return Mathf.Lerp(pStart, pEnd, pValue * pValue * (3f - 2f * pValue));
		}
	}
}
