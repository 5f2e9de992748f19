/*
 * Serializable holder for a single Material reference.
 */
using UnityEngine;

[System.Serializable]
public class CubemapMaterials {
	public Material material;
}
