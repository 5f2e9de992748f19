/*
 * Holds one static tuning element id shared across the program; the class adds no behavior.
 */
using UnityEngine;

public class StaticTuningInfo : MonoBehaviour
{
    public static int tuningElementId;
}
