/*
 * Moves a point along an upward arc between two positions as a ChainReaction event and reports
 * each position through OnChange. The event completes once its progress reaches 1.
 */
using RenvaTra.ChainReaction;
using System;
using UnityEngine;
using RenvaTra.InCommon;

public class ChainReactionArcLerpEvent : IChainReactionEvent 
{	
	public ITimeProvider timeProvider {get; set;}
	
	Vector3 _from;
	Vector3 _to;
	float _arcHeight;

	public Action<Vector3> OnChange;
	float _time;
	float _duration;

	public ChainReactionArcLerpEvent (Vector3 from, 
	                                  Vector3 to, 
	                                  float arcHeight,
	                                  float duration,
	                                  Action<Vector3> onChange = null) 
	{
		_time = 0;
		_duration = duration;
		_from = from;
		_to = to;
		_arcHeight = arcHeight;
		OnChange = onChange;
	}
	
	void IChainReactionEvent.Update ()
	{
		if (!CheckComplete())
		{
			_time += Mathf.Clamp01(Time.deltaTime / _duration);
			
			Vector3 newPosition = Vector3.Lerp(_from, _to, _time);
			// The sine lift is zero at both ends and peaks midway: at progress 0.5 the point sits
			// arcHeight above the midpoint. The clamp stops it dipping below the end height.
			newPosition.y += Mathf.Sin(_time * Mathf.PI) * _arcHeight;
			if (newPosition.y < _to.y)
			{
				newPosition.y = _to.y;
			}
			
			if (OnChange != null)
			{
				if (!CheckComplete())
				{
					OnChange(newPosition);
				}
				else
				{
					// On the final step OnChange receives the exact end position, so an overshoot
					// past 1 still lands on target.
					OnChange(_to);
				}
			}
		}
	}	
	
	public void Begin ()
	{
		_time = 0;
	}
	
	public void End ()
	{
	}
	
	public bool CheckComplete ()
	{
		return _time >= 1;
	}
}
