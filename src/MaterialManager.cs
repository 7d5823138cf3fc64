/*
 * Copies only the color of one material onto another.
 */
using UnityEngine;

public class MaterialManager {
	public static readonly MaterialManager Instance = new MaterialManager();

	public void ChangeColorImmediate(Material target, Material source) {
		target.color = source.color;
	}
}
