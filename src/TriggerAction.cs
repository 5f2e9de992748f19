using UnityEngine;

/// <summary>
/// Road trigger: when the player enters it, it records its type as the direction traffic is
/// spawned and walked by, and whether the player now travels the direct way.
/// </summary>
public class TriggerAction : MonoBehaviour
{
	public static TriggerType.triggerType direction;
	public static bool directDirection;

	public string playerTag;
	public TriggerType.triggerType type;
	public bool isDirectDirection;

	void OnTriggerEnter(Collider collider)
	{
		if (collider.gameObject.tag == playerTag)
		{
			direction = type;
			directDirection = isDirectDirection;
		}
	}
}
