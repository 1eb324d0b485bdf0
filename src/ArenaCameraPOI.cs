/*
 * Holds eight world points for the arena camera and has no behaviour of its own. The constructor
 * zeroes six of them; the two rotate points start at zero as struct defaults.
 */
using UnityEngine;
using RenvaTra.InCommon;

public class ArenaCameraPOI
{
	public Vector3 CenterPoint;
	public Vector3 TopLeftPoint;
	public Vector3 BottomRightPoint;
	public Vector3 TopLeftNodePoint;
	public Vector3 bottomLeftNodePoint;
	public Vector3 BottomRightNodePoint;
	public Vector3 MinCameraRotatePoint;
	public Vector3 MaxCameraRotatePoint;

	public ArenaCameraPOI()
	{
		CenterPoint = Vector3.zero;
		TopLeftNodePoint = Vector3.zero;
		BottomRightNodePoint = Vector3.zero;
		bottomLeftNodePoint = Vector3.zero;
		TopLeftPoint = Vector3.zero;
		BottomRightPoint = Vector3.zero;
	}
}
