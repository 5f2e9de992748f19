/*
 * Holds the brake menu panels behind a static reference set in Awake, which the brake buttons use
 * to switch panels.
 */
using UnityEngine;

public class ReferenceObjectBrake : MonoBehaviour {

    public static ReferenceObjectBrake obj;
    public GameObject menuPBuyBrake;
    public GameObject menuPBrake;
    public GameObject menuNoManyBrake;

    void Awake() {
        obj = this;
    }
}
