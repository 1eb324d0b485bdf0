/*
 * A point on a Grid that knows its type, the players standing on it and which of its four
 * neighbour lines to show. Validation fetches the shared graphics pool and creates it if needed;
 * OnEnable then takes a GridNodeGraphics from that pool, places and styles it, and OnDisable
 * returns it, so validation must run before the node is enabled. Focus, Lock, Show and Hide
 * forward to that graphic. The population list drives the blocker checks, the gizmo radius and
 * GetFreePosition, which spreads several players on one node across fixed offsets.
 */
using UnityEngine;
using System.Collections.Generic;

using RenvaTra.InCommon;
using RenvaTra.ProgrammableResource;

public class GridNode : Interactable
{
	public enum NodeType
	{
		DEFAULT,
		SHOOT,
		TOGGLE,
		PASS
	}

	public Grid gridRef { get; set; }

	public NodeType nodeType;

	public List<PlayerBase> population = new List<PlayerBase>();

	NodeGraphicsPool nodeGraphicsPool;

	public Color color
	{
		get
		{
			switch (nodeType)
			{
				case NodeType.DEFAULT:
				default:
					return Color.grey;

				case NodeType.SHOOT:
					return Color.cyan;

				case NodeType.TOGGLE:
					return Color.red;

				case NodeType.PASS:
					return Color.yellow;
			}
		}
	}
	
	protected override void OnValidation(OperationResultHandler pResultHandler)
	{
		base.OnValidation(pResultHandler);
		
		nodeGraphicsPool = PRDatabase.GetFirstAttribute<NodeGraphicsPool>();

		if (nodeGraphicsPool == null)
		{
			pResultHandler(new OperationResultMessage()
			{ 
				source = this,
				message = "no pool nodeGraphicsPool"
			});
		}
		else if (!nodeGraphicsPool.exists)
		{
			nodeGraphicsPool.CreatePool();
		}
	}

	const float POSITION_OFFSET = 1.5f;

	/// <summary>
	/// Four spots 1.5 units back, right, forward and left of the centre, indexed by a player's slot
	/// in population.
	/// </summary>
	Vector3[] _offsets =
	{
		Vector3.back * POSITION_OFFSET,
		Vector3.right * POSITION_OFFSET,
		Vector3.forward * POSITION_OFFSET,
		Vector3.left * POSITION_OFFSET		
	};

	public bool[] nodeLines = new bool[4];

	public bool inRange(GridNode pNode, float pDistance, bool pAllowDiagonal)
	{
		if (Vector3.Distance(pNode.position, position) <= pDistance)
		{
			// Mathf.Repeat(x, 1) maps the dot product into [0, 1), which is 0 only for straight
			// forward (1), straight back (−1) or sideways (0); a 45° diagonal gives 0.707 and is
			// rejected.
			if (pAllowDiagonal || Mathf.Repeat(Vector3.Dot(Vector3.forward, (pNode.position - position).normalized), 1) <= 0)
			{
				return true;
			}
		}
		return false;
	}

	void OnEnable()
	{
		// Relies on nodeGraphicsPool having been set during validation.
		_appearance = nodeGraphicsPool.Fetch();

		_appearance.transform.position = position;

		_appearance.SetState(nodeType, nodeLines);
	}

	void OnDisable()
	{
		if (_appearance != null)
		{
			nodeGraphicsPool.ReturnToPool(_appearance);
			_appearance = null;
		}
	}

	GridNodeGraphics _appearance;

	bool _focused;
	bool _locked;

	public override void Focus(bool pValue)
	{
		_focused = pValue;

		if (_appearance != null)
		{
			_appearance.Focus(pValue);
		}
	}

	public override void Lock(bool pValue)
	{
		_locked = pValue;
		
		if (_appearance != null)
		{
			_appearance.Lock(pValue);
		}
	}

	public override void LookAt(Vector3 pTarget)
	{
	}
	
	// Returns a position on the node for player to have as cover when receiving a pass
	// Positions have a hard limit of being within the node assosiated
	public Vector3 GetFreePosition(PlayerBase pPlayer, int pIndexOffset = 0)
	{
		// A player not found gives −1 plus the offset; the resulting index must stay between 0 and
		// 3.
		var index = population.FindIndex(delegate(PlayerBase p) 
		{ 
			return p == pPlayer;
		}) + pIndexOffset;

		if (population.Count > 1 || pIndexOffset > 0)
		{
			// With two or more occupants, or any offset, the player takes a side spot: the second
			// occupant, index 1, stands 1.5 units to the right.
			return position + _offsets[index];
		}

		if (population.Count == 1)
		{
			// A lone occupant stands on the centre.
			return position;
		}

		Debug.LogError("Should not seek position on lonely node");

		return Vector3.zero;
	}

	void OnDrawGizmos()
	{
		Gizmos.color = color;
		// The sphere radius grows with occupancy: two players give a radius of 2.
		Gizmos.DrawWireSphere(position, GameSettings.unitOne * population.Count);

		Gizmos.DrawIcon(transform.position, customGizmoIcon, true);
	}

	string customGizmoIcon
	{
		get
		{
			switch (nodeType)
			{
				case NodeType.TOGGLE:
				return "Gizmo-Node-Toggle.psd";
				
				case NodeType.SHOOT:
				return "Gizmo-Node-Shoot.psd";
				
				case NodeType.PASS:
				return "Gizmo-Node-Pass.psd";
				
				case NodeType.DEFAULT:
				default:
				return "Gizmo-Node-Normal.psd";
				
				
			}
		}
	}

	void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.yellow;

		if (nodeLines != null && nodeLines.Length == 4)
		{			
			// Lines are indexed forward, left, right, back, matching the up, left, right, down
			// order used by GridNodeGraphics.
			if (nodeLines[0])
			{
				Gizmos.DrawLine(position, position + Vector3.forward * GameSettings.gridDistance);
			}
			
			if (nodeLines[1])
			{
				Gizmos.DrawLine(position, position + Vector3.left * GameSettings.gridDistance);
			}
			
			if (nodeLines[2])
			{
				Gizmos.DrawLine(position, position + Vector3.right * GameSettings.gridDistance);
			}
			
			if (nodeLines[3])
			{
				Gizmos.DrawLine(position, position + Vector3.back * GameSettings.gridDistance);
			}
		}
	}

	public bool hasBlocker
	{
		get
		{
			foreach (var pop in population)
			{
				if (pop.playerType == PlayerBase.PlayerType.BLOCKER)
				{
					return true;
				}
			}

			return false;
		}
	}

	public bool hasBlockerWithoutBall
	{
		get
		{
			foreach (var pop in population)
			{
				if (pop.playerType == PlayerBase.PlayerType.BLOCKER && !pop.hasBall)
				{
					return true;
				}
			}
			
			return false;
		}
	}

	public bool hasPlayerWithBall()
	{
		foreach (var pop in population)
		{
			if (pop.hasBall)
			{
				return true;
			}
		}
		
		return false;
	}

	public bool hasOpponent
	{
		get
		{
			// True when anyone at all stands here, whatever their type.
			return population.Count > 0;
		}
	}

	public void Show()
	{
		// Show and Hide need the graphic fetched in OnEnable; on a disabled node it is null.
		_appearance.Show();
	}

	public void Hide()
	{
		_appearance.Hide();
	}
}
