using UnityEngine;

public class BallAppearance : MonoBehaviour
{
	const float GRAVITY = 20f;

	float _speed;
	float _spin;

	public Transform mesh { get; private set; }

	void Awake()
	{
		mesh = transform.Find("Mesh");
	}

	public void Prepare()
	{
		transform.localPosition = Vector3.zero;
		Physics(false, 0, 0);
		gameObject.SetActive(false);
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Physics(bool pEnabled, float pForce, float pTorque)
	{
		_speed = pEnabled ? pForce * 0.1f : 0f;
		_spin = pEnabled ? pTorque * 10f : 0f;
		mesh.localPosition = Vector3.zero;
	}

	void Update()
	{
		if (_spin == 0f)
			return;

		Vector3 p = mesh.localPosition;
		_speed -= GRAVITY * Time.deltaTime;
		p.y += _speed * Time.deltaTime;

		if (p.y < 0f)
		{
			p.y = 0f;
			_speed *= -0.5f;

			if (_speed < 1f)
				_spin = 0f;
		}

		mesh.localPosition = p;
		mesh.Rotate(Vector3.right, _spin * Time.deltaTime);
	}
}
