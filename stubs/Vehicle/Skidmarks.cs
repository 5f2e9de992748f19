// Stand-in for the vehicle physics package's Skidmarks: no marks are laid, so moving them moves nothing.
using UnityEngine;

public class Skidmarks : MonoBehaviour
{
    public static Skidmarks obj;

    void Awake()
    {
        obj = this;
    }

    public void RefreshPositionSkidmarks(Vector3 offset)
    {
    }
}
