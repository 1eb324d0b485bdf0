using UnityEngine;

public class Goalkeeper : MonoBehaviour
{
	public void SetThrowDirection(Vector3 pTarget)
	{
		pTarget.y = transform.position.y;
		transform.LookAt(pTarget);
	}

	public void Dispose()
	{
	}
}
