using UnityEngine;

public class InteractionArrow : MonoBehaviour
{
	GameObject _move;
	GameObject _shortPass;
	GameObject _longPass;

	void Awake()
	{
		_move = transform.Find("Move").gameObject;
		_shortPass = transform.Find("ShortPass").gameObject;
		_longPass = transform.Find("LongPass").gameObject;
	}

	public void ShowNone()
	{
		Show(null);
	}

	public void ShowMove()
	{
		Show(_move);
	}

	public void ShowShortPass()
	{
		Show(_shortPass);
	}

	public void ShowLongPass()
	{
		Show(_longPass);
	}

	void Show(GameObject pArrow)
	{
		_move.SetActive(_move == pArrow);
		_shortPass.SetActive(_shortPass == pArrow);
		_longPass.SetActive(_longPass == pArrow);
	}
}
