/*
 * MonoBehaviour that owns one GameSession and drives it through an ApplicationStateMachine. Setup
 * must run before Play: it fills the session with scene references and a new GameInteraction, and
 * installs an OnVerify hook that hands the session to each state entering the machine. Play stores
 * the caller's callbacks on the session and starts at GameSetupState, after which Update ticks the
 * machine each frame unless paused. Clear disposes the session's players, ball, opponents and
 * goalkeeper, returns the arrow to its pool and destroys this GameObject.
 */
using System;

using UnityEngine;

using RenvaTra.ApplicationStates;
using RenvaTra;
using RenvaTra.InCommon;
using RenvaTra.ProgrammableValidation;

[RequireComponent(typeof(ValidationComponent))]
public class GameRunner : PVMonobehaviour
{
	ApplicationStateMachine _statemachine;

	public GameSettings settings;

	public Arena arena { get; set; }
	public ArenaCamera arenaCamera { get; set; }

	// SESSION
	GameSession _session = new GameSession();
	
	bool _isPaused;

	protected override void OnValidation(OperationResultHandler pResultHandler)
	{
		// Looks up the Ball at this path under the object during validation; the result is not
		// kept.
		GetElement<Ball>("*/Level/Ball");
	}

	void Start()
	{
	}

	public void Clear()
	{
		//Dispose of all game objects
		foreach (Player player in _session.players)
		{
			player.Dispose();
		}
		
		_session.interaction.Destroy();
		
		_session.ball.Dispose();
		
		foreach (Opponent opponent in _session.opponents)
		{
			opponent.Dispose();
		}
		
		_session.goalkeeper.Dispose();

		// Destroying the GameObject comes last, after every session object has been disposed.
		Destroy(this.gameObject);
	}

	public GameSession Setup()
	{
		_session.root = gameObject;
		_session.arena = arena;
		_session.camera = FindObjectOfType<ArenaCamera>();
		_session.interaction = new GameInteraction();
		
		_statemachine = new ApplicationStateMachine();

		_statemachine.OnVerify = delegate(IApplicationState pState)
		{ 
			// A direct cast, so entering any state that does not derive from GameBaseState throws
			// here.
			var gameState = (GameBaseState)pState;
			
			gameState.session = _session;
			
			return pState;
		};

		return _session;
	}

	public void Play (Action pOnSuccess, Action pOnFail, Action<int> pOnStep, Action pOnScore, Action<bool> pOnChangeInteraction)
	{
		_session.OnGameSuccess = pOnSuccess;
		_session.OnGameFail = pOnFail;
		_session.OnGameStep = pOnStep;
		_session.OnGameScore = pOnScore;
		_session.OnGameChangeInteraction = pOnChangeInteraction;

		_statemachine.ChangeState(new GameSetupState());
	}

	public void UseSuperShot ()
	{
		_session.isExecutingSuperShot = true;
	}
	
	void Update()
	{
		// Pausing only stops state updates; gizmo drawing and Unity's own time keep running.
		if (_isPaused)
		{
			return;
		}

		if (_statemachine != null)
		{
			_statemachine.Update();
		}
	}

	Action StateDrawGizmos;

	void OnDrawGizmos()
	{
		if (_session != null)
		{
			_session.DrawGizmos();
		}
		
		if (_statemachine != null)
		{
			// Same cast as the OnVerify hook; the current state must be a GameBaseState.
			var state = (GameBaseState)_statemachine.currentState;
			
			if (state != null)
			{
				state.OnDrawGizmos();
			}

		}
	}

	public void Pause()
	{
		_isPaused = true;
	}
	
	public void Resume()
	{
		_isPaused = false;
	}
}
