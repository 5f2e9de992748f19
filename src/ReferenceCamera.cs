/*
 * Exposes the menu camera through a static instance set in Awake.
 */
using UnityEngine;

public class ReferenceCamera : MonoBehaviour {

    
    public static ReferenceCamera obj;
    public Camera cameraMenu;

    public void Awake()
    {
        obj = this;
    }
}
