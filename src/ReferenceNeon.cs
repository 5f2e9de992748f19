/*
 * Gives static access to the neon projector and shadow objects; obj is set in Awake.
 */
using UnityEngine;

public class ReferenceNeon : MonoBehaviour {
    public static ReferenceNeon obj;
    public GameObject neonGO;
	public GameObject shadowGO;
    void Awake()
    {
        obj = this;
    }
}
