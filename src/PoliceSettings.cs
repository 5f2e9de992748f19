/*
 * Publishes this instance and copies its inspector police flag into a static on Awake.
 */
using UnityEngine;

public class PoliceSettings : MonoBehaviour
{
    public static PoliceSettings obj;
    public bool usePolice;
    public static bool usePoliceStatic;

    void Awake()
    {
        obj = this;
        usePoliceStatic = usePolice;
    }
}
