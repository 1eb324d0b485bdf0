/*
 * Collects the GridNode children as the grid's connections and sets each node's gridRef to this
 * grid, which GameSession uses to keep moves on one grid. Start does this and, if a LineRenderer
 * is present, draws a line through the nodes in child order. GetNodeAt finds a node by position.
 */
using UnityEngine;

public class Grid : MonoBehaviour
{
	public GridNode[] connections;

	public void RefreshConnections()
	{
		connections = GetComponentsInChildren<GridNode>();

		foreach (var con in connections)
		{
			con.gridRef = this;
		}
	}

	void Start()
	{
		RefreshConnections();

		var line = GetComponent<LineRenderer>();

		if (line != null)
		{
			line.SetVertexCount(connections.Length);

			for (int i = 0; i < connections.Length; i++)
			{
				line.SetPosition(i, connections[i].position);
			}
		}
	}

	void Update()
	{
	}

	void OnDrawGizmos()
	{
	}

	void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.yellow;

		// Gizmo drawing re-reads the children so the editor view stays current, but it does not
		// set gridRef.
		connections = GetComponentsInChildren<GridNode>();

		foreach (var connection in connections)
		{
			Gizmos.DrawWireSphere(connection.position, GameSettings.unitQuarter);
		}
	}

	public void ForceDrawGizmosSelected()
	{
		OnDrawGizmosSelected();
	}

	public GridNode GetNodeAt(Vector3 pPosition)
	{
		foreach (var node in connections)
		{
			// Unity's Vector3 == tolerates only a tiny difference, so the position must match
			// almost exactly.
			if (node.position == pPosition)
			{
				return node;
			}
		}
		return null;
	}
}
