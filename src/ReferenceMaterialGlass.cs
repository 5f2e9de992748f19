using UnityEngine;

public class ReferenceMaterialGlass : MonoBehaviour {
	public static ReferenceMaterialGlass obj;
	public Material glassMaterial;
	// Use this for initialization
	void Awake () {
		// Each instance overwrites obj, so the last one to wake is the one referenced.
		obj = this;
	}
	
}
