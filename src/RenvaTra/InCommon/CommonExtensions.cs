using System;
using UnityEngine;

namespace RenvaTra.InCommon
{
	public static class CommonExtensions
	{
		public static string FullName(this Transform pTransform)
		{
			return pTransform.parent == null ? pTransform.name : pTransform.parent.FullName() + "/" + pTransform.name;
		}

		public static Transform FindRecursive(this Transform pTransform, string pName)
		{
			for (int i = 0; i < pTransform.childCount; i++)
			{
				Transform child = pTransform.GetChild(i);
				if (child.name == pName)
					return child;
				Transform found = child.FindRecursive(pName);
				if (found != null)
					return found;
			}

			return null;
		}

		public static T Random<T>(this T[] pArray)
		{
			return pArray[UnityEngine.Random.Range(0, pArray.Length)];
		}

		public static T Find<T>(this T[] pArray, Predicate<T> pMatch)
		{
			return Array.Find(pArray, pMatch);
		}
	}
}
