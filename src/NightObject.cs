/*
 * Serializable pairing of a scene object with a material and a material slot.
 */
using UnityEngine;

[System.Serializable]
public class NightObject
{
    public GameObject gameObject;

    public int materialID;
    public Material material;
}
