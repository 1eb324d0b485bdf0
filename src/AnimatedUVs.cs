/*
 * Scrolls the texture offset of one material on the renderer in steps. Each LateUpdate moves the
 * offset by the rate until its y falls below the current target. It then waits delay seconds, and
 * the target drops by one more step.
 */
using UnityEngine;

public class AnimatedUVs : MonoBehaviour
{
	
	public Vector2 uvAnimationRate = new Vector2(1.0f, 0.0f);
	public string textureName = "_MainTex";
	public int materialIndex = 0;
	public int delay = 1;

	Vector2 uvOffset = Vector2.zero;
	private float adDistance;
	private float target;
	private float timer;
	
	void Start()
	{
		adDistance = -0.084f;
		target = 0.00f;
	}
	
	void LateUpdate() 
	{
		MoveUV();
	}

	void MoveUV()
	{
		if(uvOffset.y >= target)
		{
			uvOffset += (uvAnimationRate * Time.deltaTime);
			// Seven steps of -0.084 give -0.588. Once the offset passes that point, the offset and
			// the target wrap back to zero.
			if (uvOffset.y < (adDistance * 7))
			{
				uvOffset.y = 0;
				target = 0.00f;
			}
			
			renderer.materials[materialIndex].SetTextureOffset(textureName, uvOffset);
		}
		else
		{
			// A timer of zero means the wait for this step has not started yet.
			if(timer == 0)
			{
				timer = Time.time;
			}
			if(Time.time > timer + delay)
			{
				target += adDistance;
				timer = 0.00f;
			}
		}
	}
}
