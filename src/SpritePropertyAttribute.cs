/*
 * Marker PropertyAttribute for serialized fields; it holds no data.
 */
using UnityEngine;

public class SpritePropertyAttribute : PropertyAttribute {
	public SpritePropertyAttribute() { }
}
