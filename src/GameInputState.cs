using System.Collections.Generic;
using UnityEngine;

public class GameInputState : GameBaseState
{
	List<GridNode> _nodes = new List<GridNode>();

	GridNode _targetNode;

	public override void Begin()
	{
		session.interaction.OnChangeTarget = OnChangeTarget;
		session.OnGameChangeInteraction(true);
	}

	public override void Update()
	{
		if (session.isExecutingSuperShot)
		{
			SuperShot();
			return;
		}

		if (session.selectedPlayer == null && (Input.GetMouseButtonDown(0) || session.futureInputExists))
			Select();

		if (session.selectedPlayer == null)
			return;

		session.interaction.Update();
		Drag();

		if (Input.GetMouseButtonUp(0))
			Release();
	}

	void Select()
	{
		session.ResetFuture();

		Player player = session.GetPlayerClosestToInput(session.players);
		session.SelectPlayer(player);
		session.interaction.Update();

		if (session.CheckInteractionOutOfBounds(player))
		{
			session.SelectPlayer(null);
			return;
		}

		_nodes = session.GetInteractableNodes();

		foreach (var node in _nodes)
			node.Focus(true);
	}

	void Drag()
	{
		PlayerBase player = session.selectedPlayer;
		IInteractable target = session.GetInteractedPlayer(player, session.GetInteractablePlayers());

		if (target == null)
			target = session.GetInteractedNode(player, _nodes);

		if (target == null && player.hasBall && player.node.nodeType == GridNode.NodeType.SHOOT && session.canScore &&
			Vector3.Distance(session.goal.position, session.inputPosition) <= GameSettings.interactionReleaseLimit)
			target = session.goal;

		session.interaction.Target(target);
	}

	void OnChangeTarget(IInteractable pTarget)
	{
		React(_targetNode, false);
		_targetNode = pTarget as GridNode;
		React(_targetNode, true);

		Player receiver = pTarget as Player;

		if (_targetNode != null)
			session.interaction.SetType(PlayerBase.State.MOVE);
		else if (receiver != null)
			session.interaction.SetType(session.selectedPlayer.node.nodeType == GridNode.NodeType.PASS && receiver.node.nodeType == GridNode.NodeType.PASS ?
				PlayerBase.State.PASS_LONG : PlayerBase.State.PASS_SHORT);
	}

	void React(GridNode pNode, bool pState)
	{
		if (pNode != null)
		{
			foreach (var agent in pNode.population)
				agent.React(session.selectedPlayer, pState);
		}
	}

	void Release()
	{
		PlayerBase player = session.selectedPlayer;
		IInteractable target = session.interaction.currentTarget;

		foreach (var node in _nodes)
			node.Focus(false);

		session.interaction.Target(null);
		session.SelectPlayer(null);

		if (target is GridNode ? session.Move(player, (GridNode)target) : target is Player ? session.Pass(player, (Player)target) : target is Goal && session.Shoot())
			EndTurn();
	}

	void SuperShot()
	{
		session.isExecutingSuperShot = false;

		if (session.Shoot())
		{
			EndTurn();
		}
		else
		{
			session.OnGameChangeInteraction(true);
			session.camera.ResumeGame();
		}
	}

	void EndTurn()
	{
		session.Step();
		session.OnGameChangeInteraction(false);
		ChangeState(new GamePlayerStepState());
	}
}
