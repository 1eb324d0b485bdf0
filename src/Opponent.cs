/*
 * Drives an opposing grid agent whose turn is split into a planning call and an enumeration call.
 * Step decides, by player type, the next node, end rotation and any attack node, and
 * EnumerableStep turns that plan into move, bump and rotate events on a chain, so Step has to run
 * first each turn. Turrets lunge through TryTackle, which queues into the agent's own _logic
 * chain, and React also queues small lifts there when a player comes close. The appearance comes
 * from a pool picked by type in OnValidation; it is fetched in Prepare and returned in Dispose.
 */
using System;
using UnityEngine;
using RenvaTra.ChainReaction;

public class Opponent : PlayerBase, IStepAgent
{
    /// <summary>
    /// _postRotation, _prevNode, _nextNode and _attackNode carry the plan from Step to
    /// EnumerableStep within one turn.
    /// </summary>
    private Quaternion _postRotation;

    private AppearancePool _appearancePool;

    private CharacterAppearance _appearance;

    private GridNode _prevNode;

    private GridNode _nextNode;

    private GridNode _attackNode;

    private Vector3 _reactPositionFallback;

    protected override void OnValidation(RenvaTra.InCommon.OperationResultHandler pResultHandler)
    {
        base.OnValidation(pResultHandler);

        switch (playerType)
        {
            case PlayerType.BLOCKER: _appearancePool = this.GetPool<OpponentBlockerAppearancePool>(); break;
            case PlayerType.NORMAL: _appearancePool = this.GetPool<OpponentNormalAppearancePool>(); break;
            case PlayerType.TURRET: _appearancePool = this.GetPool<OpponentTurretAppearancePool>(); break;
            case PlayerType.STATIC: _appearancePool = this.GetPool<OpponentStaticAppearancePool>(); break;
        }
    }

    public void Show()
    {
        _appearance.Show();
        _appearance.TriggerEvent("Spawn");
    }

    #region Step Helpers

    /// <summary>
    /// If the walk is longer than one node and the next node holds a blocker without the ball, the
    /// opponent stays in place with its current facing, and EnumerableStepNormal plays this as a
    /// bump. Otherwise the walk advances and the end rotation faces the node after that. With one
    /// node or none, _nextNode equals _prevNode, so nothing moves.
    /// </summary>
    private void StepNormal()
    {
        _prevNode = node;
        if (gridWalk.length > 1)
        {
            _nextNode = gridWalk.Peek();
            if (_nextNode.hasBlockerWithoutBall)
                _postRotation = transform.rotation;
            else
            {
                gridWalk.Next(this);
                _postRotation = Quaternion.LookRotation(gridWalk.Peek().position - node.position, Vector3.up);
            }
        }
        else
        {
            _postRotation = transform.rotation;
            _nextNode = node;
        }
    }

    /// <summary>
    /// Looks one grid distance ahead. It attacks that node if it holds the ball carrier, and
    /// attacks its own node if no node lies ahead but the carrier stands at its position. Otherwise
    /// it stays put and plans a 90 degree turn about its local up axis; for example, a turret at
    /// yaw 0 ends at yaw 90.
    /// </summary>
    private void StepTurret()
    {
        bool requestNextMove = false;

        GridNode n = FindAttackNode();
        if (n == null)
        {
            if (ballReference.controller.node.position == node.position)
                _attackNode = node;
            else
                requestNextMove = true;
        }
        else if (n.hasPlayerWithBall())
            _attackNode = n;
        else
            requestNextMove = true;

        if (requestNextMove)
        {
            _nextNode = _prevNode = node;
            _postRotation = transform.localRotation * Quaternion.AngleAxis(90f, Vector3.up);
            _attackNode = null;
        }
    }
    #endregion

    #region IStepAgent implementations

    public void Step(Action pOnComplete)
    {
        switch (playerType)
        {
            case PlayerType.NORMAL:
                StepNormal();
            break;

            case PlayerType.TURRET:
                StepTurret();
            break;
        }
    }

    private void EnumerableStepNormal(ChainReaction pList)
    {
        // The bump goes three quarters of the way toward the blocked node and back, each leg
        // taking playerMoveTime. For example, from (0,0,0) toward (4,0,0) it turns back at
        // (3,0,0).
        if (_nextNode != null && _nextNode.hasBlockerWithoutBall)
        {
            pList.AddAction(() =>
            {
                isMoving = true;
            });

            pList.AddAction(() =>
            {
                _appearance.TriggerEvent("MoveBlocked");
                GameAudio.Blocked();
            });

            Vector3 a = node.position;
            Vector3 b = a + (_nextNode.position - a) * 0.75f;

            pList.Add(CreateMoveEventToPosition(this, a, b, GameSettings.playerMoveTime));
            pList.Add(CreateMoveEventToPosition(this, b, a, GameSettings.playerMoveTime));

            pList.AddAction(() =>
            {
                isMoving = false;
            });
        }
        else if (_nextNode != _prevNode)
        {
            // This is set while the events are being queued, not when they run.
            didMoveThisTurn = true;
            pList.AddAction(() =>
            {
                isMoving = true;
                _appearance.TriggerEvent("Move");
                GameAudio.Move();
            });

            // Occupants of both the node being left and the node being entered are re-spread over
            // free positions, collected in one group event.
            ChainReactionGroupEvent moveEventGroup = new ChainReactionGroupEvent();

            foreach (PlayerBase p in _prevNode.population)
                moveEventGroup.Add(CreateMoveEventToFreeNodePosition(p, _prevNode, GameSettings.playerMoveTime, 0));

            foreach (PlayerBase p in _nextNode.population)
                moveEventGroup.Add(CreateMoveEventToFreeNodePosition(p, _nextNode, GameSettings.playerMoveTime, 0));
        
            pList.Add(moveEventGroup);

            // The turn is skipped while the ball carrier stands on this opponent's node, or when
            // the rotation would not change.
            if (ballReference.controller.node != node && _postRotation != transform.rotation)
            {
                pList.Add(new ChainReactionLerpEvent<Quaternion>(transform.rotation, _postRotation, GameSettings.playerRotateTime, Quaternion.Lerp)
                {
                    OnChange = (pValue) => { transform.rotation = pValue; }
                });
            }

            pList.AddAction(() =>
            {
                isMoving = false;
            });
        }
    }

    /// <summary>
    /// Clears any leftover lunge. With no attack node it only queues the turn planned by
    /// StepTurret; with one, nothing is queued here, because TackleTurret calls TryTackle
    /// separately.
    /// </summary>
    private void EnumerableStepTurret(ChainReaction pList)
    {
        _logic.Clear();

        if (_attackNode == null)
        {
            pList.Add(new ChainReactionLerpEvent<Quaternion>(transform.rotation, _postRotation, GameSettings.playerRotateTime, Quaternion.Lerp)
            {
                OnChange = (pValue) => { transform.rotation = pValue; }
            });
            return;
        }
    }

    public void EnumerableStep(ChainReaction pList)
    {
        didMoveThisTurn = false;

        switch (playerType)
        {
            case PlayerType.NORMAL:
            // Static opponents reach EnumerableStepNormal, but Step plans nothing for them. While
            // both nodes are still null, neither branch queues anything.
            case PlayerType.STATIC:
                EnumerableStepNormal(pList);
            break;

            case PlayerType.TURRET:
                EnumerableStepTurret(pList);
            break;
        }

        // Queued last, so the action resets only after the step events before it have run.
        pList.AddAction(ResetAction);
    }
    #endregion

    public void ToggleDirection()
    {
        switch (playerType)
        {
            case PlayerType.TURRET:
            break;

            default:
                gridWalk.ToggleDirection();
                LookAtNode(gridWalk.Peek());
            break;
        }
    }
    public override void Prepare()
    {
        MoveToNode(startNode);

        // Without a walk pattern, the facing comes from startDirection as a yaw angle. NONE
        // matches WEST at 270, and EAST's -270 is the same heading as 90.
        if (walkPattern.Length > 0)
            LookAtNode(gridWalk.Peek());
        else
        {
            switch (startDirection)
            {
                case Directions.NONE: transform.localRotation = Quaternion.Euler(0f, 270f, 0f); break;
                case Directions.WEST: transform.localRotation = Quaternion.Euler(0f, 270f, 0f); break;
                case Directions.NORTH: transform.localRotation = Quaternion.Euler(0f, 0f, 0f); break;
                case Directions.EAST: transform.localRotation = Quaternion.Euler(0f, -270f, 0f); break;
                case Directions.SOUTH: transform.localRotation = Quaternion.Euler(0f, 180f, 0f); break;
            }
        }

        // The pooled appearance is parented under this transform. Dispose returns it and nulls the
        // field, so a second Dispose does nothing.
        _appearance = _appearancePool.Fetch();
        _appearance.transform.parent = transform;
        _appearance.Prepare();
    }

    public override void Dispose()
    {
        if (_appearance != null)
        {
            _appearancePool.ReturnToPool(_appearance);
            _appearance = null;
        }
    }

    public override void Activate()
    {
        // Clearing _logic on activation and on deactivation keeps queued lunges or lifts from
        // carrying over.
        _logic.Clear();
        base.Activate();
    }

    public override void Deactivate()
    {
        _logic.Clear();
        base.Deactivate();
    }

    #region Conveniences

    protected override Color customGizmoColor
    {
        get { return Color.red; }
    }

    protected override float customGizmoSize
    {
        get
        {
            return base.customGizmoSize * 1.8f;
        }
    }

    public override void TriggerEvent(string pEvent)
    {
        _appearance.TriggerEvent(pEvent);
    }

    protected override string customGizmoIcon
    {
        get
        {
            switch (playerType)
            {
                case PlayerType.TURRET: return "Gizmo-Opponent-Turret.psd";
                case PlayerType.STATIC: return "Gizmo-Opponent-Static.psd";
                default: return "Gizmo-Opponent-Normal.psd";
            }
        }
    }

    /// <summary>
    /// The candidate node lies one gridDistance along the current forward direction; the result is
    /// null when grid or node is unset.
    /// </summary>
    private GridNode FindAttackNode()
    {
        switch (playerType)
        {
            default:
                if (grid != null && node != null)
                    return grid.GetNodeAt(node.position + this.transform.forward * GameSettings.gridDistance);
            break;
        }

        return null;
    }
    #endregion

    #region Semantics

    public bool TryTackle()
    {
        // Any previous queue is dropped, so with no attack node the result is false and _logic
        // stays empty.
        _logic.Clear();

        if (_attackNode != null)
        {
            Vector3 attackTarget = Vector3.zero;

            // The lunge stops short of the target node: turrets cover 70% of the gap and other
            // types 85%, taking 0.7 of playerMoveTime. For example, a node 4 units away gives a
            // stop at 2.8 or 3.4 units.
            if (playerType == PlayerType.TURRET)
                attackTarget = transform.position + (_attackNode.position - transform.position) * 0.7f;
            else
                attackTarget = transform.position + (_attackNode.position - transform.position) * 0.85f;

            _logic.AddAction(() =>
            {
                isMoving = true;
            });

            _logic.AddAction(() =>
            {
                _appearance.TriggerEvent("MoveTackle");
                GameAudio.Tackle();
            });

            _logic.Add(CreateMoveEventToPosition(this, position, attackTarget, GameSettings.playerMoveTime * 0.7f));
            _logic.AddAction(() =>
            {
                isMoving = false;
            });

            return true;
        }

        return false;
    }

    public bool canTackle
    {
        get
        {
            return _attackNode != null;
        }
    }

    protected override void OnDrawGizmos()
    {
        base.OnDrawGizmos();
    }
    #endregion
    /// <summary>
    /// A null player records the current position as the fallback. Only players on the same grid
    /// count. When one comes close and is a dribbler or has no ball, the opponent lifts 0.5 units
    /// over playerNodeSplitMoveTime; when it moves away, the opponent moves back to the stored
    /// position.
    /// </summary>
    public override void React(PlayerBase pPlayer, bool pState)
    {
        if (pPlayer == null)
        {
            _reactPositionFallback = transform.position;
        }
        else
        {
            if (pPlayer.grid == grid)
            {
                _logic.Clear();

                if (pState == true) //player is close toward us
                {
                    if (pPlayer.playerType == PlayerType.DRIBBLER || pPlayer.hasBall == false)
                    {
                        _reactPositionFallback = transform.position;
                        _logic.Add(CreateMoveEventToPosition(this, transform.position, _reactPositionFallback + Vector3.up * 0.5f, GameSettings.playerNodeSplitMoveTime));
                    }
                    else
                    {
                        _reactPositionFallback = transform.position;
                    }
                }
                else if (pState == false)
                {
                    _logic.Add(CreateMoveEventToPosition(this, transform.position, _reactPositionFallback, GameSettings.playerNodeSplitMoveTime));
                    _reactPositionFallback = transform.position;
                }
            }
        }
    }
}
