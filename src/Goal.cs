/*
 * Shot target that ignores focus, lock and look-at requests and hands out one of its aim points at
 * random.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class Goal : Interactable
{
	public Vector3[] positions;
	
	public float width = 8;
	public float height = 4;
	
	public Vector3 GetRandomPosition()
	{
		// Random.Range with ints excludes the maximum, so every index from 0 to Length − 1 can
		// come up; an empty array throws.
		return positions[Random.Range(0, positions.Length)];
	}

	public override void Focus(bool pValue)
	{
	}
	
	public override void Lock(bool pValue)
	{
	}
	
	public override void LookAt(Vector3 pTarget)
	{
	}

	void OnDrawGizmos()
	{
		Gizmos.color = Color.green;

		foreach (var pos in positions)
		{
			Gizmos.DrawSphere(pos, 0.55f);
		}
	}
}
