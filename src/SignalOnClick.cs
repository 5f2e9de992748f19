/*
 * Drives a hold-to-sound horn button through the static SignalReference.obj. Pointer down plays
 * its audio source and enables its ChangeLaneTraficOnRaycastHit component, and pointer up stops
 * the audio and disables the component. The button registers itself in the static obj on Awake,
 * and StopSignal also runs on Awake and OnDisable, so the horn is turned off at those points.
 * SignalReference.obj is set in SignalReference.Start, so every call does nothing until that has
 * run.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SignalOnClick : MonoBehaviour, IPointerUpHandler, IPointerDownHandler {

    public static SignalOnClick obj;

    private void Awake()
    {
        obj = this;
        StopSignal();
    }

    

    public void OnPointerDown(PointerEventData eventData)
    {
        // Presses are ignored during the photo-mode pause or while timeScale is 0.
        if (!changeCameraWithButton.photoModePause && Time.timeScale != 0)
        {
            StartSignal();
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // A release always stops the horn, also one held into a pause.
        StopSignal();
    }

    public void StartSignal()
    {
        if (SignalReference.obj != null)
        {
            // The volume is read again on every press, so a changed SFX ratio takes effect on the
            // next press.
            SignalReference.obj.audioSource.volume = SetSFXVolume.ratioSound;
            SignalReference.obj.audioSource.Play();
            SignalReference.obj.changeLaneTraficOnRaycastHit.enabled = true;
        }
       
    }

    public void StopSignal()
    {
        if (SignalReference.obj != null)
        {
            SignalReference.obj.audioSource.Stop();
            SignalReference.obj.changeLaneTraficOnRaycastHit.enabled = false;
        }
    }

    void OnDisable()
        {
        StopSignal();
    }
}
