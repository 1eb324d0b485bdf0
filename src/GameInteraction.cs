/*
 * Tracks the item the user has selected and the item they are aiming at, and draws one pooled
 * arrow between them. The constructor takes the arrow from a pool looked up through PRDatabase,
 * and Destroy hands it back, so each instance should be destroyed once. Update, called every
 * frame, records the field point under the mouse into lockedPosition and stretches the arrow while
 * both a selection and a target exist. Target swaps which item is locked, fires OnChangeTarget and
 * hides the arrow when the target is cleared.
 */
using UnityEngine;

using RenvaTra.ProgrammableResource;

public class GameInteraction
{	
	public System.Action<IInteractable> OnChangeTarget;

	public IInteractable selection;

	InteractionArrow _arrow;

	InteractionArrowPool _arrowPool;
	
	public GameInteraction()
	{
		_arrowPool = PRDatabase.GetFirstAttribute<InteractionArrowPool>();

		if (_arrowPool == null)
		{
			Debug.LogError("no pool: InteractionArrowPool");
		}
		else if (!_arrowPool.exists)
		{
			// The pool is built on first use so that Fetch below has arrows to hand out.
			_arrowPool.CreatePool();
		}

		_arrow = _arrowPool.Fetch();
		_arrow.ShowNone();
	}

	IInteractable _currentTarget;

	public IInteractable currentTarget
	{
		get 
		{
			return _currentTarget;
		}
	}

	public void Destroy()
	{
		_arrowPool.ReturnToPool(_arrow);
	}

	public void SetType(PlayerBase.State pState)
	{
		switch (pState)
		{
			case PlayerBase.State.MOVE:
				_arrow.ShowMove();
			break;

			case PlayerBase.State.PASS_SHORT:
			_arrow.ShowShortPass();
				
				break;
			
			case PlayerBase.State.PASS_LONG:
			_arrow.ShowLongPass();
				
			break;
		}
	}

	public void Update()
	{
		if (selection != null)
		{
			// lockedPosition is refreshed only while something is selected, so after Deselect it
			// keeps the last point seen.
			_lockedPosition = FetchInput(Input.mousePosition);
			
			if (_currentTarget != null)
			{
				DrawArrow(selection.position, _currentTarget.position);
			}
		}
	}

	void DrawArrow(Vector3 pFrom, Vector3 pTo)
	{

		_arrow.transform.LookAt(pTo);
		// The z scale is the distance in grid units; with gridDistance 6, a target 12 units away
		// gives a z scale of 2.
		_arrow.transform.localScale = new Vector3(1, 1, Vector3.Distance(pTo, pFrom) / GameSettings.gridDistance);
		_arrow.transform.position = pFrom;
	}

	void EnableArrow()
	{
	}

	void DisableArrow()
	{
		// Hides the arrow by moving it 100 units above the origin rather than deactivating it.
		_arrow.transform.position = Vector3.up * 100;
	}

	public void GhostUpdate(Vector3 pFrom)
	{
	}

	public void Select(IInteractable pItem)
	{
		selection = pItem;
	}

	public void Target(IInteractable pItem)
	{
		// Re-targeting the same item returns early, so OnChangeTarget fires only on a real change.
		if (pItem == _currentTarget)
		{
			return;
		}

		if (pItem != _currentTarget && _currentTarget != null)
		{
			_currentTarget.Lock(false);
		}

		if (pItem == null && _currentTarget != null)
		{
			_currentTarget.Lock(false);
			_currentTarget = null;
		}

		_currentTarget = pItem;

		// Invoked without a null check, so a listener must be assigned before the first target
		// change.
		OnChangeTarget(_currentTarget);

		if (_currentTarget != null)
		{
			EnableArrow();
			_currentTarget.Lock(true);
		}
		else
		{
			DisableArrow();
		}
	}

	public void Deselect()
	{
		selection = null;
		DisableArrow();
	}
	
	Vector3 _lockedPosition;

	public Vector3 lockedPosition
	{
		get
		{
			return _lockedPosition;
		}
	}

	public Vector3 currentPosition
	{
		get
		{
			return FetchInput(Input.mousePosition);
		}
	}

	Vector3 FetchInput(Vector3 pPosition)
	{
		RaycastHit hit;

		Ray ray = Camera.main.ScreenPointToRay(pPosition);

		// The ray reaches 100 units and only hits the "Field" layer; a miss returns Vector3.zero,
		// which callers cannot tell apart from a hit at the origin.
		if (Physics.Raycast(ray, out hit, 100, 1 << LayerMask.NameToLayer("Field")))
		{
			return hit.point;
		}

		return Vector3.zero;
	}
}
