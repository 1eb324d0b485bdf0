using System;
using UnityEngine;
using Hello.Validation;
using RenvaTra.InCommon;

public abstract class ValidatableMonoBehaviour : MonoBehaviour, IValidatable
{
	static ValidationResultHandler _defaultResultHandler = p =>
	{
		if (!p.success)
			Debug.LogError(string.Format("{0} at \"{1}\" in {2}", p.message, p.searchPath, p.source), p.source as UnityEngine.Object);
	};

	ValidationResultHandler _resultHandler = _defaultResultHandler;

	protected virtual void Awake()
	{
		Validate();
	}

	public void Validate(ValidationResultHandler pHandler = null)
	{
		_resultHandler = pHandler ?? _defaultResultHandler;
		OnValidateComponent(_resultHandler);
	}

	protected virtual void OnValidateComponent(ValidationResultHandler pResultHandler)
	{
	}

	public T GetElement<T>(string pPath) where T : Component
	{
		Transform t = transform;
		bool recursive = false;
		foreach (string s in pPath.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
		{
			if (t == null)
				break;
			if (s == "*")
			{
				recursive = true;
				continue;
			}

			t = recursive ? t.FindRecursive(s) : t.FindChild(s);
			recursive = false;
		}

		T component = t != null ? t.GetComponent<T>() : null;
		if (component != null)
			_resultHandler(new SucceededValidating(pPath, t, typeof(T), this));
		else
			_resultHandler(new FailedValidating(pPath, t, typeof(T), this));

		return component;
	}
}
