/*
 * Holds the horn's audio source and ChangeLaneTraficOnRaycastHit component, and Start registers
 * the static obj and turns both off.
 */
using UnityEngine;

public class SignalReference : MonoBehaviour {

    public static SignalReference obj;
    public AudioSource audioSource;
    public ChangeLaneTraficOnRaycastHit changeLaneTraficOnRaycastHit;

    void Start () {
        obj = this;
        audioSource.Stop();
        changeLaneTraficOnRaycastHit.enabled = false;
    }	
}
