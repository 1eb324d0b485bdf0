/*
 * Remembers the Awake position so offsets replace each other instead of adding up.
 */
using UnityEngine;

public class LocaleOffset : MonoBehaviour {

	public Vector3 origin;
	
	void Awake()
	{
		// Save origin
		origin = transform.localPosition;
	}
	
	public void ApplyOffset(Vector3 pOffset) {
		transform.localPosition = origin + pOffset;	
	}
}
