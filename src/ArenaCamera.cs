/*
 * Moves the arena camera along x between -30 and 0, tilting and turning it as it goes, and plays
 * scripted camera clips. Every motion is queued on one ChainReaction, which Update advances first.
 * Each entry point clears that queue, so a new request cancels the old one. The state field
 * decides the rest of Update: ANIMATION drives the animation handler, and INTERACT lets a held
 * drag from arenaInteraction pan the camera. ball and arenaInteraction must be set before aligning
 * to the ball or interacting.
 */
using UnityEngine;
using RenvaTra.ChainReaction;
using RenvaTra.InCommon;
using RenvaTra.ProgrammableResource;
using System;

public class ArenaCamera : MonoBehaviour
{
    private const float OFFSET_MAX = 10f;
    public Ball ball { get; set; }

	public enum State
	{
		NONE,
		ANIMATION,
		ALIGN,
		INTERACT
    };

    private Vector3 ballPosition
    {
        // Keeps the camera's height and depth and takes x from the grid node of the ball's
        // controller, shifted by ApplyOffset. The ball must have a controller.
        get { return new Vector3(ApplyOffset(ball.controller.node.position.x), transform.position.y, transform.position.z); }
    }
    
    private float ApplyOffset(float pX)
    {
        // Shifts x toward negative by up to OFFSET_MAX, less as |x| nears MAX. For example, x=0
        // gives -10, x=-15 gives -15 - 0.5*10 = -20, and x=-30 stays -30.
        return pX - (1f - (Mathf.Abs(pX) / MAX)) * OFFSET_MAX;
    }

    public bool LockCamera { get; set; }

    const float MIN = 0;
    const float MAX = 30;
    
    public ArenaInteraction arenaInteraction { get; set; }

    Vector3 _poi;

    public enum ArenaCameraTransition
	{
        PresentedByToHome,
        HomeToOverview,
		OverviewToGame,
		GameToEnd,
        CamEndToChampion,
    }

	public State state;

	ArenaCameraAnimationHandler animation;

    bool isPaused = false;
    ChainReaction chain = new ChainReaction();

    public float touchResistance = 0.5f;

    public void StartGame()
    {
        Sweep(ballPosition, 0.5f);
        ResumeGame();
    }

    public void PauseGame()
    {
        isPaused = true;
    }

    public void ResumeGame()
    {
        isPaused = false;
    }

    /// <summary>
    /// Plays the clip for the transition and waits until the handler stops playing. It then returns
    /// to NONE and runs pOnComplete. The wait ends through animation.Update, which Update calls
    /// only in ANIMATION state and while LockCamera is false. A clip the Animation lacks is not
    /// played and does not set isPlaying.
    /// </summary>
    public void TransitionToState(ArenaCameraTransition pTransition, Action pOnComplete)
    {
		chain.Clear();
		chain.AddAction(()=> state = State.ANIMATION);
		
        chain.AddAction(()=>
		                {
			switch(pTransition)
			{
			case ArenaCameraTransition.PresentedByToHome:
								animation.Play("CamToHome", null);
				break;
			    case ArenaCameraTransition.HomeToOverview:
				            animation.Play("CamHomeToOverview", null);
				break;
			case ArenaCameraTransition.OverviewToGame:
			    animation.Play("CamOverviewToGame", null);
				break;
			case ArenaCameraTransition.GameToEnd:
				animation.AnimateToClipEnd("CamGameToEnd", null);
				break;
            case ArenaCameraTransition.CamEndToChampion:
                animation.AnimateToClipEnd("CamEndToChampion", null);
                break;
            }
		});

		chain.WaitUntil(()=> !animation.isPlaying);
		
		chain.AddAction(()=> state = State.NONE);
        chain.AddAction(pOnComplete);
    }

    /// <summary>
    /// Runs the same sequence, but the handler jumps straight to the clip's end pose and completes
    /// inside the same call, so the wait passes at its first check.
    /// </summary>
    public void ImmidiateToState(ArenaCameraTransition pTransition, Action pOnComplete = null)
    {
        chain.Clear();
        chain.AddAction(() => state = State.ANIMATION);

        chain.AddAction(() =>
        {
            switch (pTransition)
            {
                case ArenaCameraTransition.PresentedByToHome:
                    animation.ImmidiateTransition("CamToHome", null);
                    break;
                case ArenaCameraTransition.HomeToOverview:
                    animation.ImmidiateTransition("CamHomeToOverview", null);
                    break;
                case ArenaCameraTransition.OverviewToGame:
                    animation.ImmidiateTransition("CamOverviewToGame", null);
                    break;
                case ArenaCameraTransition.GameToEnd:
                    animation.ImmidiateTransition("CamGameToEnd", null);
                    break;
                case ArenaCameraTransition.CamEndToChampion:
                    animation.ImmidiateTransition("CamEndToChampion", null);
                    break;
            }
        });

        chain.WaitUntil(() => !animation.isPlaying);

        chain.AddAction(() => state = State.NONE);
        chain.AddAction(pOnComplete);
    }

    /// <summary>
    /// The lerp starts from the camera's x at call time and ends at the clamped target. The camera
    /// stays in ALIGN during the move, so drags are ignored until it reaches INTERACT.
    /// </summary>
    void Sweep(Vector3 pPosition, float pTime)
    {
        chain.Clear();
        chain.AddAction(() => state = State.ALIGN);

        //position
        chain.Add(new ChainReactionLerpEvent<float>(transform.position.x,
                                                        ClampPosition(pPosition.x),
                                                        pTime,
                                                        Mathfx.Hermite,
                                                        (pValue) => UpdateCameraByPositionFloat(pValue)));

        chain.AddAction(() => state = State.INTERACT);
    }

	/// <summary>
	/// Unlike Sweep, the state is INTERACT during the move. A drag therefore clears the chain and
	/// cancels the rest of the alignment, pOnComplete included.
	/// </summary>
	void Align(Vector3 pPosition, float pTime, Action pOnComplete = null)
	{
		chain.Clear();
		chain.AddAction(()=> state = State.INTERACT);

		//position
		chain.Add (new ChainReactionLerpEvent<float>(transform.position.x, 
		                                             ClampPosition(pPosition.x),
		                                             pTime, 
		                                             Mathfx.Hermite,
		                                             (pValue) => UpdateCameraByPositionFloat(pValue)));
        
		chain.AddAction(()=>state = State.NONE);
		chain.AddAction(pOnComplete);
	}
	
	float ClampPosition(float pPosition)
	{
		pPosition = Mathf.Clamp(pPosition, -MAX, MIN);
		return pPosition;
	}

    Vector3 ClampPosition(Vector3 pPosition)
    {
        pPosition.x = Mathf.Clamp(pPosition.x, -MAX, MIN);
        return pPosition;
    }
	
	void UpdateCameraByPositionFloat(float pValue)
	{
		UpdateCameraByPosition(new Vector3(pValue, transform.position.y, transform.position.z));
	}
	
	void UpdateCameraByPosition(Vector3 pPosition)
	{
		transform.position = _poi = pPosition;
		
		// The camera turns and tilts with x: at x=0 the angles are (40, 25), and at x=-30 they are
		// (41.5, 15).
		float rotationFix = 25 + _poi.x/3;
		float dollyfix = 40 - _poi.x/20;

        transform.eulerAngles = new Vector3(dollyfix, rotationFix, transform.eulerAngles.z);
	}

    public void AlignToBall()
    {
        // Align ends in NONE, so this callback puts the camera back into INTERACT.
        Align(ballPosition, 0.6f, () => state = State.INTERACT);
    }
	
	void Awake()
	{
        animation = new ArenaCameraAnimationHandler(gameObject.GetComponent<Animation>(), camera);

        // bigger resistance in the editor
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
        {
            touchResistance = 4f;
        }
	}
	
	void Update()
	{
        chain.Update();

        if (LockCamera)
        {
            return;
        }

		switch(state)
		{
		case State.NONE:
			break;
		case State.ANIMATION:
			animation.Update();
			break;
		case State.ALIGN:
			break;
		case State.INTERACT:
		    if (!isPaused && arenaInteraction.MouseDown)
		    {
			    // Clearing the chain cancels any sweep or alignment in progress so the drag takes
			    // over.
			    chain.Clear();
			    var pos = transform.position;
			    // Example: a MouseDelta.x of 100 over a 0.02 s frame with resistance 0.5 moves x
			    // by 1 before clamping. MouseDelta is previous minus current, so moving the
			    // pointer right pushes x toward negative values.
			    pos.x += arenaInteraction.MouseDelta.x * Time.deltaTime * touchResistance;
			    UpdateCameraByPosition(ClampPosition(pos));
		    }
			break;
		}
	}
}
