using UnityEngine;

/// <summary>
/// The scene object that spawned traffic cars are parented to.
/// </summary>
public class TrafficParentReference : MonoBehaviour
{
	public static TrafficParentReference obj;

	void Awake()
	{
		obj = this;
	}
}
