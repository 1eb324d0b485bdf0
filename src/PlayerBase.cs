using UnityEngine;
using RenvaTra.ChainReaction;

public abstract class PlayerBase : Interactable
{
	public enum State
	{
		WAIT, MOVE, PASS_SHORT, PASS_LONG, PASS_RECIEVE, SHOOT,
	}

	public enum PlayerType
	{
		NORMAL, BLOCKER, DRIBBLER, STATIC, SLENDER, TURRET,
	}

	public PlayerType playerType;
	public GridNode startNode;
	public GridNode[] walkPattern = new GridNode[0];
	public Directions startDirection;

	protected ChainReaction _logic = new ChainReaction();

	GridWalk _gridWalk;

	#region Properties
	public State action { get; set; }

	public GridNode targetNode { get; set; }

	public Ball ballReference { get; set; }

	public bool isMoving { get; protected set; }

	public bool didMoveThisTurn { get; protected set; }

	public GridWalk gridWalk
	{
		get { return _gridWalk ?? (_gridWalk = new GridWalk(walkPattern)); }
	}

	public GridNode node
	{
		get { return gridWalk.node; }
	}

	public Grid grid
	{
		get { return node.gridRef; }
	}

	public bool hasBall
	{
		get { return ballReference != null && ballReference.IsControlledBy(this); }
	}

	public bool canMove
	{
		get { return playerType != PlayerType.STATIC && (!hasBall || playerType == PlayerType.DRIBBLER); }
	}

	public Vector3 ballPosition
	{
		get { return position + transform.forward * GameSettings.unitOne + Vector3.up * GameSettings.unitHalf; }
	}
	#endregion

	#region Agent
	public abstract void Prepare();

	public abstract void Dispose();

	public abstract void TriggerEvent(string pEvent);

	public abstract void React(PlayerBase pPlayer, bool pState);

	public virtual void BallStatus(bool pStatus)
	{
	}

	public virtual void Activate()
	{
		enabled = true;
	}

	public virtual void Deactivate()
	{
		enabled = false;
	}

	protected void Update()
	{
		_logic.Update();
	}

	protected void ResetAction()
	{
		action = State.WAIT;
	}

	protected void MoveToNode(GridNode pNode)
	{
		gridWalk.Move(pNode, this);
		transform.position = pNode.position;
	}

	protected void LookAtNode(GridNode pNode)
	{
		LookAt(pNode.position);
	}

	protected void TriggerRandomEvent(params string[] pEvents)
	{
		TriggerEvent(pEvents[Random.Range(0, pEvents.Length)]);
	}

	protected static IChainReactionEvent CreateMoveEventToFreeNodePosition(PlayerBase pAgent, GridNode pNode, float pTime, int pIndexOffset)
	{
		return CreateMoveEventToPosition(pAgent, pAgent.position, pNode.GetFreePosition(pAgent, pIndexOffset), pTime);
	}

	protected static IChainReactionEvent CreateMoveEventToPosition(PlayerBase pAgent, Vector3 pFrom, Vector3 pTo, float pTime)
	{
		return new ChainReactionLerpEvent<Vector3>(pFrom, pTo, pTime, Vector3.Lerp, pValue => pAgent.transform.position = pValue);
	}
	#endregion

	#region Interactable
	public override void Focus(bool pValue)
	{
	}

	public override void Lock(bool pValue)
	{
	}

	public override void LookAt(Vector3 pTarget)
	{
		pTarget.y = transform.position.y;

		if (pTarget != transform.position)
			transform.rotation = Quaternion.LookRotation(pTarget - transform.position, Vector3.up);
	}
	#endregion

	#region Conveniences
	protected virtual void OnDrawGizmos()
	{
		Gizmos.color = customGizmoColor;
		Gizmos.DrawWireSphere(position, customGizmoSize);
		Gizmos.DrawIcon(position, customGizmoIcon, true);
	}

	protected virtual Color customGizmoColor
	{
		get { return Color.cyan; }
	}

	protected virtual float customGizmoSize
	{
		get { return GameSettings.unitOne; }
	}

	protected virtual string customGizmoIcon
	{
		get { return "Gizmo-Player-Normal.psd"; }
	}
	#endregion
}
