using UnityEngine;

public class SuperShotParticles : MonoBehaviour
{
	Transform _target;

	public void Follow(Transform pTarget)
	{
		_target = pTarget;
		transform.position = pTarget.position;
	}

	void LateUpdate()
	{
		transform.position = _target.position;
	}
}
