// Stand-in for the vehicle physics package's Wheel: holds the wheel's model and sizes.
using UnityEngine;

public class Wheel : MonoBehaviour
{
    public GameObject model;
    public Transform modelTransform;
    public float radius = 0.34f;
    public float rimRadius = 0.24f;
    public float width = 0.2f;
    public bool isUpdatedRaycast;
}
