using System;
using UnityEngine;
using RenvaTra.ChainReaction;
using RenvaTra.ProgrammableResource;

public class CharacterAppearance : MonoBehaviour
{
	Animator _animator;
	GameObject _platform;
	ChainReaction _chain = new ChainReaction();

	void Awake()
	{
		_animator = GetComponent<Animator>();
		_platform = transform.Find("Platform").gameObject;
	}

	void Update()
	{
		_chain.Update();
	}

	public void Prepare()
	{
		transform.localPosition = Vector3.zero;
		transform.localRotation = Quaternion.identity;
		_chain.Clear();
		ChangePlatform(false);
		gameObject.SetActive(false);
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void ChangePlatform(bool pValue)
	{
		_platform.SetActive(pValue);
	}

	public void TriggerEvent(string pEvent)
	{
		_animator.SetTrigger(pEvent);
	}

	public void TriggerEvent(string pEvent, Action pOnEvent)
	{
		TriggerEvent(pEvent);
		_chain.AddDelay(PRDatabase.GetFirstAttribute<ActionSettings>().animationShootDelay);
		_chain.AddAction(pOnEvent);
	}
}
