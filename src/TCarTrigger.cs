/*
 * Trigger that sets typeRaycast on SmartAICar2_3 colliders tagged traficTag, to 1 while they stay
 * inside and to 0 once they leave.
 */
using UnityEngine;

public class TCarTrigger : MonoBehaviour {

    public string traficTag;

    /// <summary>
    /// Runs on every physics step of the overlap, so the value is set again and again, not just
    /// once.
    /// </summary>
    void OnTriggerStay(Collider collider)
    {
        if (collider.gameObject.tag == traficTag)
        {
            SmartAICar2_3 AI = collider.GetComponent<SmartAICar2_3>();
            AI.typeRaycast = 1;
        }
    }

    void OnTriggerExit(Collider collider)
    {
        if (collider.gameObject.tag == traficTag)
        {
            SmartAICar2_3 AI = collider.GetComponent<SmartAICar2_3>();
            AI.typeRaycast = 0;
        }
    }

}
