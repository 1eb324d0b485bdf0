/*
 * Moves the ball between players in turn-based steps. Update keeps the ball at its controller's
 * feet while following and advances a private ChainReaction. Step queues the move chosen earlier:
 * a shot set by Shoot, or a pass to the receiver set by SetReciever. It then queues a reset to
 * WAIT and the caller's callback. Prepare must fetch a pooled appearance before the ball is shown
 * or moved, and Dispose returns it and any particles.
 */
using System;
using UnityEngine;
using RenvaTra.ChainReaction;
using RenvaTra.ProgrammableValidation;
using RenvaTra.InCommon;

using RenvaTra.ProgrammableResource;


public class Ball : PVMonobehaviour, IStepAgent
{
	private PlayerBase _controller;
	public PlayerBase controller {
		get 
		{
			return _controller;
		}
	}
	public float shootSpeed = 80;
	public float lowPassHeight = 2;
	public float highPassHeight = 6.0f;
    public float bounceFactor = 2;
    public float friction = 1.4f;
	public bool BallMovedLastTurn { get; set; }
	
	public enum State 
	{
		WAIT,
		FOLLOW,
		SHOOT,
		PASS,
	}
	
	[HideInInspector]
	public Ball.State action;

	private Vector3 _shootTarget;

	public Vector3 ShootTarget {
		get 
		{
			return _shootTarget;
		}
	}

	ActionSettings _actionSettings;
	BallAppearancePool _appearancePool;
	SuperShotParticlesPool _superShotParticlePool;
	SuperShotParticles _superShotParticles;

	/// <summary>
	/// Missing pools are reported through pResultHandler. Pools that exist but are not yet built
	/// are created here.
	/// </summary>
	protected override void OnValidation(OperationResultHandler pResultHandler)
	{
		_actionSettings = PRDatabase.GetFirstAttribute<ActionSettings>();
		_appearancePool = PRDatabase.GetFirstAttribute<BallAppearancePool>();
		if (_appearancePool == null)
		{
			pResultHandler.Invoke(new OperationResultMessage(){source = this, message = "no BallAppearancePool"});
		}
		else if (!_appearancePool.exists) 
		{
			_appearancePool.CreatePool(null);
		}

		_superShotParticlePool = PRDatabase.GetFirstAttribute<SuperShotParticlesPool>();
		if (_superShotParticlePool == null)
		{
			pResultHandler.Invoke(new OperationResultMessage(){source = this, message = "no SuperShotParticlesPool"});
		}
		else if (!_superShotParticlePool.exists)
		{
			_superShotParticlePool.CreatePool(null);
		}
	}

	public bool IsControlledBy(PlayerBase pPlayer)
	{
		return pPlayer == _controller;
	}

	public bool hasController
	{
		get 
		{
			return _controller != null;
		}
	}

	public Vector3 controllerFeetPosition
	{
		get
		{
			return _controller.ballPosition;
		}
	}
	Vector3 _controllerRotationAxis;

	/// <summary>
	/// The old controller hears that it lost the ball before the new one hears that it has it, and
	/// null just releases the ball. The spin axis resets to world right until FOLLOW copies the
	/// controller's right vector.
	/// </summary>
	public void SetController(PlayerBase pController)
	{
		if (_controller != null)
		{
			_controller.BallStatus(false);
		}
		
		_controller = pController;
		
		if (_controller != null)
		{
			_controller.BallStatus(true);
		}

		_controllerRotationAxis = Vector3.right;
	}

	PlayerBase _reciever;
	public void SetReciever(PlayerBase pReciever)
	{
		_reciever = pReciever;
	}

	public GridNode node
	{
		get 
		{
			return _controller.node;
		}
	}
	
	ChainReaction _logic = new ChainReaction();

	BallAppearance _appearance;

	// Use this for initialization
	void Start()
	{
	}

	public void Show()
	{
		_appearance.Show();
	}

	public void Prepare()
	{
		_appearance = _appearancePool.Fetch();
		_appearance.transform.parent = transform;
		
		_appearance.Prepare();
	}

	public void Dispose()
	{
		if (_appearance != null)
		{
			_appearance.Physics(false, 50,100);
			_appearancePool.ReturnToPool(_appearance);
			_appearance = null;
		}

		if (_superShotParticles != null)
		{
			_superShotParticlePool.ReturnToPool(_superShotParticles);
			_superShotParticles = null;
		}
	}

	void ResetAction ()
	{
		action = State.WAIT;
	}
	
	void ChangeState (State pState)
	{
		action = pState;
	}
	
	// Update is called once per frame
	void Update()
	{
		switch (action)
		{
		case State.WAIT:
			// WAIT switches to FOLLOW as soon as a controller exists, so the ball follows the new
			// holder from the next frame.
			if (hasController)
			{
				ChangeState(State.FOLLOW);
			}
			break;	
		case State.FOLLOW:
			Move(controller.ballPosition, controller.isMoving);
			_controllerRotationAxis = controller.transform.right;
			break;					
		case State.SHOOT:	
		case State.PASS:
			break;
		}
	
		_logic.Update();
	}
	
	public void Move(Vector3 pValue, bool pSpin)
	{
		transform.position = pValue;

		if (pSpin)
		{
			Spin();
		}
	}
	

	private void Spin()
	{
		if (_appearance.mesh != null)
		{
			_appearance.mesh.transform.Rotate(_controllerRotationAxis, 1000 * Time.deltaTime, Space.World);
		}
	}
	
	void ShootBall()
	{
		// This is worked out before queuing because the queued step clears the controller. A shot
		// from any node that isn't a SHOOT node counts as a super shot.
		var isSuperShot = controller.node.nodeType != GridNode.NodeType.SHOOT;

		_appearance.Physics(false, 50, 100);
		_logic.AddAction(()=>
        {
            if (isSuperShot)
            {
                GameAudio.SuperShot();
                _superShotParticles = _superShotParticlePool.Fetch();
                _superShotParticles.Follow(transform);
            }
            else
            {
                GameAudio.Shoot();
            }

            SetController(null);
		});
		
		Vector3 shootA = transform.position;
		Vector3 shootB = _shootTarget;
		float distance = Vector3.Distance(shootA, shootB);
		// Example: with a distance of 20 and ballShootTime 0.05 the flight takes 1 s, clamped into
		// ballMoveTimeMin to ballMoveTimeMax.
		float moveTime = Mathf.Clamp(distance * _actionSettings.ballShootTime, _actionSettings.ballMoveTimeMin, _actionSettings.ballMoveTimeMax);
		
		_logic.Add(new ChainReactionLerpEvent<float>(0, 1, moveTime, Mathf.Lerp, (pValue)=>
		                                             {
			// The ball flies in a straight line between points captured when the step is queued.
			Move( shootA + (shootB - shootA) * pValue, true);
		}));
		
		_logic.AddAction(()=>
		                 {
			_appearance.Physics(true, 50, 100);
			if (_superShotParticles != null)
			{
                _superShotParticlePool.ReturnToPool(_superShotParticles);
				_superShotParticles = null;
			}
		});
	}

	public void Step(System.Action pOnComplete)
	{
		switch (action)
		{
		case State.WAIT:
			break;
		case State.SHOOT:
			ShootBall();
			break;
		case State.PASS:
			float lowHeight = lowPassHeight;
			// A long pass happens only when both the passer's and the receiver's nodes are PASS
			// nodes. Its arc peaks at highPassHeight (6 by default) rather than lowPassHeight (2).
			if (_controller.node.nodeType == GridNode.NodeType.PASS && _reciever.node.nodeType == GridNode.NodeType.PASS)
			{
				GameAudio.LongPass();
				lowHeight = highPassHeight;
			}
            else
            {
                GameAudio.ShortPass();
            }

			// Switching the controller first makes _controller.ballPosition the receiver's spot,
			// which becomes the arc's end point. Update stays idle during the flight because the
			// action is still PASS.
			SetController(_reciever);
			
			_logic.Add(new ChainReactionArcLerpEvent(transform.position, _controller.ballPosition, lowHeight, _actionSettings.ballMoveTime){
				OnChange = (pValue)=>Move(pValue, true)
			});
			_logic.AddAction(UpdatePosition);
			break;
			
		case State.FOLLOW:
			break;
		}
		
		// These are queued after any flight, so the action returns to WAIT and pOnComplete runs
		// only once the ball has landed.
		_logic.AddAction(ResetAction);
		_logic.AddAction(pOnComplete);
	}
	
	void UpdatePosition()
	{
	}
	
	public bool ValidatePass(Vector3 pTarget)
	{
		return ValidateKick(pTarget);
	}
	
	public bool ValidateShot(Vector3 pTarget)
	{
		return ValidateKick(pTarget);
	}
	
	bool ValidateKick(Vector3 pTarget)
	{
		// Unity's Vector3 equality is approximate, so a ball resting at its controller's position
		// fails validation.
		if (transform.position == _controller.position)
		{
			return false;
		}

		var raycastHit = new RaycastHit();
		// The ray has no length limit, so an opponent beyond the target also blocks the kick. Any
		// other first hit allows it.
		if (Physics.Raycast(transform.position, pTarget - transform.position, out raycastHit))
		{
			if (raycastHit.collider.GetComponent<Opponent>() != null)
			{
				return false;
			}
		}

		return true;
	}
	
	public void Shoot(Vector3 pTarget, Goalkeeper goalkeeper)
	{
		// Only records the shot; the flight starts when Step is next called.
		action = State.SHOOT;
		
		_shootTarget = pTarget;
		goalkeeper.SetThrowDirection(_shootTarget);
	}

	void OnDrawGizmos()
	{
		Gizmos.DrawIcon(transform.position, "Gizmo-Ball.psd", true);
	}

	public void Tackled()
	{
		transform.Translate(Vector3.up * 0.4f);

		_appearance.Physics(true, 40, 40);
	}
}
