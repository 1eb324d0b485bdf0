/*
 * Shared state and rules for one level: references to players, opponents, ball, goal and grid
 * nodes, the turn count and the callbacks the runner installs. Move, Pass and Shoot check a
 * proposed action and, when it is legal, write the resulting action state onto the players and the
 * ball for the game states to carry out. Selection is forwarded to GameInteraction, and the
 * GetInteracted helpers test nodes and players against the locked input point to decide what a
 * release picked. CheckForFutureInput remembers a mouse press until the button is released or
 * ResetFuture is called.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameSession
{
	public Action OnGameSuccess;
	public Action OnGameFail;
	public Action OnGameScore;
	public Action OnGameScoreBegin;
	public Action<int> OnGameStep;
	public Action<bool> OnGameChangeInteraction;

	public bool isExecutingSuperShot { get; set;}

	public GameObject root;

	public GameInteraction interaction;

	public Goalkeeper goalkeeper { get; set; }

	public void Step()
	{
		// turns is incremented before the callback, so the first Step reports 1; OnGameStep must
		// be set.
		turns++;
		OnGameStep(turns);
	}

	public GridNode[] interactableNodes { get; set; }

	public Arena arena { get; set; }
	public ArenaCamera camera { get; set; }
	public Player[] interactablePlayers { get; set; }
	public bool levelComplete { get; set; }
	public bool levelFail { get; set; }
	public int turns { get; set; }
	public Ball ball { get; set; }
	public Goal goal { get; set; }

	public Player[] players { get; set; }
	public Opponent[] opponents { get; set; }

	public PlayerBase selectedPlayer;
	
	// Set player action state + target node if a move is valid:
	public bool Move(PlayerBase pPlayer, GridNode pNode)
	{
		// Moving onto the node the player already stands on is rejected.
		if (pPlayer.node == pNode)
		{
			return false;
		}

		// Only nodes of the player's own Grid are accepted; this method checks no distance.
		var nodes = pPlayer.grid.connections;

		foreach(var node in nodes)
		{
			if (node == pNode)
			{
				pPlayer.action = PlayerBase.State.MOVE;
				pPlayer.targetNode = pNode;
				
				// BallMovedLastTurn records whether this move carries the ball along.
				if (ball.IsControlledBy(pPlayer))
				{
					ball.BallMovedLastTurn = true;
				}
				else
				{
					ball.BallMovedLastTurn = false;
				}
				
				return true;
			}
		}

		return false;
	}

	public void OpponentToggle()
	{
		foreach (var opponent in opponents)
		{
			opponent.ToggleDirection();
		}
	}

	public bool Pass(PlayerBase pPasser, PlayerBase pReciever)
	{
		var validPass = ball.ValidatePass(pReciever.position);

		if (validPass)
		{
			// A long pass needs both players on PASS nodes; any other pair gives a short pass.
			if (pPasser.node.nodeType == GridNode.NodeType.PASS &&
			    pReciever.node.nodeType == GridNode.NodeType.PASS)
			{
				pPasser.action = PlayerBase.State.PASS_LONG;
			}
			else
			{
				pPasser.action = PlayerBase.State.PASS_SHORT;
			}
			
			pReciever.action = PlayerBase.State.PASS_RECIEVE;
			ball.action = Ball.State.PASS;
			
			pReciever.LookAt(pPasser.node.position);
			
			ball.SetReciever(pReciever);
			ball.BallMovedLastTurn = true;
		}
		else
		{
			// On an invalid pass only the receiver is set to WAIT; the passer's action is left as
			// it was.
			pReciever.action = PlayerBase.State.WAIT;
		}

		return validPass;
	}

	public bool canScore
	{
		get
		{
			return ball.ValidateShot(goal.transform.position);
		}
	}

	public bool Shoot()
	{
		var valid = ball.ValidateShot(goal.transform.position);
		
		if (valid)
		{
			ball.controller.action = PlayerBase.State.SHOOT;
			ball.Shoot(goal.GetRandomPosition(), goalkeeper);
			// levelComplete is set as soon as a valid shot starts, before the ball arrives.
			levelComplete = true;
		}

		return valid;
	}

	public Player GetPlayerClosestToBall(Player[] pPlayers)
	{
		return GetPlayerClosestToPosition(pPlayers, ball.transform.position);
	}


	public Player GetPlayerClosestToInput(Player[] pPlayers)
	{
		return GetPlayerClosestToPosition(pPlayers, interaction.currentPosition);
	}

	public Player GetPlayerClosestToPosition(Player[] pPlayers, Vector3 pPosition)
	{
		Player closest = null;
		// Starting at float.MaxValue means an empty array returns null; on ties the earlier player
		// is kept.
		float closestDist = float.MaxValue;

		foreach (var player in pPlayers)
		{
			var dist = Vector3.Distance(player.transform.position, pPosition);
			
			if (dist < closestDist)
			{
				closestDist = dist;
				closest = player;
			}
		}

		return closest;
	}

	// Set selected player and interaction.selection
	public void SelectPlayer(PlayerBase pPlayer)
	{
		selectedPlayer = pPlayer;
		
		if (pPlayer != null)
		{
			interaction.Select(pPlayer);
		}
		else
		{
			interaction.Deselect();
		}
	}
	
	public Vector3 inputPosition
	{
		get
		{
			return interaction.lockedPosition;
		}
	}
	
	// Return: affected player
	public Player GetInteractedPlayer(PlayerBase pPlayer, List<Player> pList)
	{
		foreach (var player in pList)
		{
			if (player == pPlayer)
			{
				continue;
			}

			// interactionReleaseLimit is 8.5 × 0.5 = 4.25, so the first player in list order
			// within 4.25 units of the locked point wins, not the nearest.
			if (Vector3.Distance(player.position, inputPosition) <= GameSettings.interactionReleaseLimit)
			{
				return player;
			}
		}

		return null;
	}
	
	// Return: affected grid (select nearby node)
	public GridNode GetInteractedNode(PlayerBase pPlayer, List<GridNode> pList)
	{
		foreach (var iNode in pList)
		{
			if (iNode == pPlayer.gridWalk.node)
			{
				continue;
			}

			// A node must be within 4.25 units of the input and within 12.75 × 1.25 = 15.9375
			// units of the player's node.
			if (Vector3.Distance(iNode.position, inputPosition) <= GameSettings.interactionReleaseLimit && 
				Vector3.Distance(iNode.position, pPlayer.node.position) <= GameSettings.interactionLimit * 1.25f)
			{
				return iNode;
			}

		}
		
		return null;
	}
	
	public void DrawGizmos()
	{
		if (selectedPlayer != null)
		{
			Gizmos.color = Color.cyan;
			Gizmos.DrawWireSphere(selectedPlayer.position, GameSettings.interactionDistance);
		}
	}

	public bool CheckInteractionOutOfBounds(PlayerBase pPlayer)
	{
		// True once the locked point is more than interactionLimit, 12.75 units, from the player.
		return Vector3.Distance(pPlayer.position, inputPosition) > GameSettings.interactionLimit;
	}
	
	
	// Get nodes that are interactable with player
	public List<GridNode> GetInteractableNodes()
	{
		var list = new List<GridNode>();

		// Requires a selected player; a player that cannot move gets an empty list.
		if (!selectedPlayer.canMove)
		{
			return list;
		}

		foreach (var node in interactableNodes)
		{
			if (node != selectedPlayer.node)
			{
				// Same grid, within 8.5 units and not diagonal, since inRange is called with
				// pAllowDiagonal false.
				if (node.gridRef == selectedPlayer.grid && node.inRange(selectedPlayer.node, GameSettings.interactionDistance, false))
				{
					// Skips nodes holding a blocker and, when the selected player stands on a
					// blocker's node, any occupied node.
					if (node.hasBlocker || (selectedPlayer.node.hasBlocker && node.population.Count > 0))
					{
						continue;
					}

					if (selectedPlayer.playerType == PlayerBase.PlayerType.DRIBBLER)
					{
						list.Add(node);
					}
					else
					{
						list.Add(node);
					}
				}	
			}
		}

		return list;
	}

	// Get players that are interactable with player
	public List<Player> GetInteractablePlayers()
	{
		var list = new List<Player>();

		// Only the ball holder gets pass targets; anyone else gets an empty list.
		if (ball.IsControlledBy(selectedPlayer))
		{
				foreach (var player in interactablePlayers)
				{
					//If player and 'player' are in pass nodes, simply allow them to pass...
					if (selectedPlayer.node.nodeType == GridNode.NodeType.PASS && player.node.nodeType == GridNode.NodeType.PASS)
					{
						// Pass-node pairs are added without any range check.
						list.Add(player);
					}
					else if (player != selectedPlayer && selectedPlayer.node.inRange(player.node, GameSettings.interactionDistance, true))
					{
						list.Add(player);
					}
				}
		}

		return list;
	}


	// SECOND INTERACTION

	bool _futureInputExists;
	Vector3 _futureInput;

	public void CheckForFutureInput()
	{
		// GetMouseButtonDown is true only on the frame of the press, so this must run every frame
		// to catch it.
		if (Input.GetMouseButtonDown(0))
		{
			_futureInput = Input.mousePosition;
			_futureInputExists = true;
		}

		if (Input.GetMouseButtonUp(0))
		{
			_futureInputExists = false;
		}
	}

	public bool futureInputExists
	{
		get
		{
			return _futureInputExists;
		}
	}

	public Vector3 futureInput
	{
		get
		{
			return _futureInput;
		}
	}

	public void ResetFuture()
	{
		_futureInputExists = false;
	}

	public Player GetPlayerWithBall()
	{
		// Returns the first player holding the ball, or null if none does.
		foreach (var player in players)
		{
			if (player.hasBall)
			{
				return player;
			}
		}

		return null;
	}
}
