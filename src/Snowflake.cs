/*
 * Removes its object after destroyAfterTime seconds, or sooner when it touches a collider whose
 * name contains "wiper".
 */
using UnityEngine;

public class Snowflake : MonoBehaviour
{
	public static int destroyAfterTime;

	private void Awake()
	{
		Object.Destroy(gameObject, destroyAfterTime);
	}

	private void Update()
	{
	}

	private void OnTriggerEnter(Collider collider)
	{
		if (collider.name.IndexOf("wiper") != -1)
		{
			Object.Destroy(gameObject);
		}
	}
}
