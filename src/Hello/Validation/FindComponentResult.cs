using System;
using UnityEngine;

namespace Hello.Validation
{
	public delegate void ValidationResultHandler(FindComponentResult pResult);

	public class FindComponentResult
	{
		public string searchPath;
		public Transform transform;
		public Type type;
		public string message;
		public bool success;
		public IValidatable source;

		public FindComponentResult(string pSearchPath, Transform pTransform, Type pTypeOfValidatable, string pMessage, bool pSuccess, IValidatable pSource)
		{
			searchPath = pSearchPath;
			transform = pTransform;
			type = pTypeOfValidatable;
			message = pMessage;
			success = pSuccess;
			source = pSource;
		}
	}
}
