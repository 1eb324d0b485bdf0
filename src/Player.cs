/*
 * Drives the player-controlled grid agent. Prepare sets its facing, pooled appearance, trigger
 * collider and start node, and EnumerableStep is a coroutine that carries out the chosen action
 * for one turn. Passes hand the ball its own step through BallStep, whose flag the coroutine polls
 * so the turn waits for the ball to finish; moves yield one group of reposition events. Afterwards
 * the landing node's type may send a toggle message or turn the player, and then the action and
 * target are reset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using RenvaTra.ChainReaction;

public class Player : PlayerBase, IStepAgent
{
    public class InteractionState
    {
        public enum State
        {
            DOWN, UP,
        }
    }

    public enum Message
    {
        NONE, TOGGLE,
    }

    public Action OnBallShot;

    /// <summary>
    /// Starts as an empty delegate, so invoking it with no subscribers does not throw.
    /// </summary>
    public Action<Message> OnMessage = delegate {};

    public Action<PlayerBase, InteractionState.State> OnInteract;

    private AppearancePool _appearancePool;

    private CharacterAppearance _appearance;

    private bool _ballStepInAction;

    protected override void OnValidation(RenvaTra.InCommon.OperationResultHandler pResultHandler)
    {
        base.OnValidation(pResultHandler);

        switch (playerType)
        {
            case PlayerType.BLOCKER: _appearancePool = this.GetPool<PlayerBlockerAppearancePool>(); break;
            case PlayerType.NORMAL: _appearancePool = this.GetPool<PlayerNormalAppearancePool>(); break;
            case PlayerType.DRIBBLER: _appearancePool = this.GetPool<PlayerDribblerAppearancePool>(); break;
            case PlayerType.STATIC: _appearancePool = this.GetPool<PlayerStaticAppearancePool>(); break;
        }
    }

    public void Show()
    {
        _appearance.Show();
        _appearance.TriggerEvent("Spawn");
    }

    public override void Prepare()
    {
        // Players start facing yaw 90.
        transform.localRotation = Quaternion.Euler(0f, 90f, 0f);

        _appearance = _appearancePool.Fetch();
        _appearance.transform.parent = transform;
        _appearance.Prepare();

        // A missing collider is replaced by a 4 by 4 trigger box spanning y 0 to 1 above the
        // agent's origin.
        if (collider == null)
        {
            BoxCollider b = gameObject.AddComponent<BoxCollider>();
            b.center = new Vector3(0f, 0.5f, 0f);
            b.size = new Vector3(4f, 1f, 4f);
            b.isTrigger = true;
        }

        MoveToNode(startNode);
    }

    public override void Dispose()
    {
        if (_appearance != null)
        {
            _appearancePool.ReturnToPool(_appearance);
            _appearance = null;
        }
    }

    /// <summary>
    /// _ballStepInAction stays true until the ball calls back, and EnumerableStep waits on it
    /// before ending the turn.
    /// </summary>
    private void BallStep()
    {
        _ballStepInAction = true;
        ballReference.Step(() => { _ballStepInAction = false; });
    }

    /// <summary>
    /// Passed as the callback of the Shoot event. It fires OnBallShot once and then clears it, so a
    /// handler runs only for the shot it was set for.
    /// </summary>
    private void OnGoal()
    {
        BallStep();

        if (OnBallShot != null)
        {
            OnBallShot();
            OnBallShot = null;
        }
    }

    #region

    public void Step(Action pOnComplete)
    {

    }

    public IEnumerator EnumerableStep()
    {
        didMoveThisTurn = false;

        switch (action)
        {
            case State.WAIT:
                //Stay, just do nothing.
            break;

            case State.PASS_RECIEVE:
                //Pass is performed on the other side of the world, just wait until its over.

            break;

            case State.PASS_SHORT:
                BallStep();
                _appearance.TriggerEvent("PassShort");
            break;

            case State.PASS_LONG:
                BallStep();
                _appearance.TriggerEvent("PassLong");
            break;

            case State.SHOOT:
                LookAt(ballReference.ShootTarget);
                ballReference.Move(ballPosition, false);
                _appearance.TriggerEvent("Shoot", OnGoal);
            break;

            case State.MOVE:
                GridNode prevNode = node;
                GridNode nextNode = targetNode;
                isMoving = true;
                didMoveThisTurn = true;
                gridWalk.Move(targetNode, this);

                // A dribbler carrying the ball re-spreads the entered node's occupants over
                // playerDribbleTime instead of playerMoveTime.
                ChainReactionGroupEvent moveEventGroup = new ChainReactionGroupEvent();
               
                //Moving with ball (GridAgent.hasBall)
                if (hasBall && playerType == PlayerType.DRIBBLER)
                {
                    _appearance.TriggerEvent("Dribble");
                    GameAudio.MoveWithBall();

                    foreach (PlayerBase p in prevNode.population)
                        moveEventGroup.Add(CreateMoveEventToFreeNodePosition(p, prevNode, GameSettings.playerMoveTime, 0));

                    foreach (PlayerBase p in nextNode.population)
                        moveEventGroup.Add(CreateMoveEventToFreeNodePosition(p, nextNode, GameSettings.playerDribbleTime, 0));
                }
                else //Moving without ball
                {
                    _appearance.TriggerEvent("Move");
                    GameAudio.Move();

                    foreach (PlayerBase p in prevNode.population)
                        moveEventGroup.Add(CreateMoveEventToFreeNodePosition(p, prevNode, GameSettings.playerMoveTime, 0));

                    foreach (PlayerBase p in nextNode.population)
                        moveEventGroup.Add(CreateMoveEventToFreeNodePosition(p, nextNode, GameSettings.playerMoveTime, 0));
                }

                // The group event is handed to whatever runs this coroutine, and isMoving is
                // cleared once the coroutine resumes after it.
                yield return moveEventGroup;

                isMoving = false;

            break;
        }

        // Polled once per frame until the ball's Step callback clears the flag.
        while (_ballStepInAction)
            yield return null;

        // Only turns that had a target check the landing node.
        if (targetNode != null)
        {
            ValidateTargetNode();
        }

        ResetAction();
        targetNode = null;
    }
    #endregion

    /// <summary>
    /// Reads the current node's type: TOGGLE sends Message.TOGGLE, and SHOOT turns a ball-carrying
    /// player to face the +x direction.
    /// </summary>
    private void ValidateTargetNode()
    {
        switch (node.nodeType)
        {
            case GridNode.NodeType.TOGGLE:
                OnMessage(Message.TOGGLE);
            break;

            case GridNode.NodeType.SHOOT:
                if (hasBall == true)
                LookAt(transform.position + Vector3.right * 2f);
            break;
        }
    }

    public override void TriggerEvent(string pEvent)
    {
        _appearance.TriggerEvent(pEvent);
    }

    /// <summary>
    /// Lowers the platform, plays one of two random fall reactions and plays the shared tackle
    /// sound.
    /// </summary>
    public void RecieveTackle()
    {
        _appearance.ChangePlatform(false);
        TriggerRandomEvent("Fall", "CryBaby");
        GameAudio.RecieveTackle();
    }

    #region Conveniences
    protected override void OnDrawGizmos()
    {
        base.OnDrawGizmos();

        Gizmos.color = Color.cyan;
        Gizmos.DrawLine(position, position + transform.forward * 4f);
    }

    protected override string customGizmoIcon
    {
        get
        {
            switch (playerType)
            {
                case PlayerType.BLOCKER: return "Gizmo-Player-Blocker.psd";
                case PlayerType.SLENDER: return "Gizmo-Player-Slender.psd";
                case PlayerType.DRIBBLER: return "Gizmo-Player-Dribbler.psd";
                case PlayerType.STATIC: return "Gizmo-Player-Static.psd";
                default: return base.customGizmoIcon;
            }
        }
    }
    #endregion

    public override void React(PlayerBase pPlayer, bool pState)
    {

    }

    /// <summary>
    /// Only blockers react here, showing their platform while pStatus is true.
    /// </summary>
    public override void BallStatus(bool pStatus)
    {
        switch (playerType)
        {
            case PlayerType.BLOCKER:
                _appearance.ChangePlatform(pStatus);
            break;
        }
    }
}
