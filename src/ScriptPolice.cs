using UnityEngine;

/// <summary>
/// Marks a traffic car as a police car; CreateSmartTraffic keeps these in its police lists and
/// keeps new traffic clear of the active ones.
/// </summary>
public class ScriptPolice : MonoBehaviour
{
}
