/*
 * Resolves tackles at the end of a turn. A subclass's CheckTackle queues tackle actions on the
 * shared chain, Begin appends CheckNextState after them, and Update advances the chain each frame
 * until that last action changes state.
 */
using UnityEngine;
using RenvaTra.ApplicationStates;
using RenvaTra.ProgrammableResource;
using RenvaTra.Audio;
using RenvaTra.ChainReaction;

#region Game check-tackle state
public abstract class GameCheckTackleBaseState : GameSubStepState
{
    protected abstract void CheckTackle();

    protected abstract GameBaseState NextState();

    #region Events
    public override void Begin()
    {
        CheckTackle();
        _chain.AddAction(CheckNextState);
    }

    public override void End()
    {
        _chain = null;
    }

    public override void Update()
    {
        _chain.Update();
    }
    #endregion

    #region Common
    protected void CheckNextState()
    {
        // Both tackle helpers set levelFail in actions queued before this check, so a completed
        // tackle leads to GameOverState ahead of the subclass's NextState.
        if (session.levelComplete || session.levelFail)
        {
            ChangeState(new GameOverState());
            return;
        }

        ChangeState(NextState());
    }
    #endregion

    #region Common "tackle" implementation
    protected void TackleNormal(Opponent pOpponent, Player pPlayer)
    {
        _chain.AddAction(() =>
        {
            pPlayer.RecieveTackle();
            GameAudio.Referee(.5f);
            session.ball.Tackled();
            pOpponent.LookAt(pPlayer.position);
            pPlayer.LookAt(pOpponent.position);
            session.levelFail = true;
            session.camera.AlignToBall();
        });
    }

    protected void TackleTurret(Opponent pOpponent, Player pPlayer)
    {
        _chain.AddAction(() =>
        {
            if (pOpponent.TryTackle())
            {
                //Wait...
            }
        });

        // TryTackle queues the turret's lunge in the opponent's own logic chain. This waits until
        // isMoving clears before showing the fall, so the outcome plays after the lunge.
        _chain.WaitUntil(() => { return !pOpponent.isMoving;  });

        _chain.AddAction(() =>
        {
            pPlayer.RecieveTackle();
            GameAudio.Referee(0.5f);
            session.ball.Tackled();
            session.levelFail = true;
            session.camera.AlignToBall();
        });
    }
    #endregion
}
#endregion
