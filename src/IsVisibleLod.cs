/*
 * Tracks in visibility whether any camera currently renders this object.
 */
using UnityEngine;

public class IsVisibleLod : MonoBehaviour 
{
	[HideInInspector]
	public bool visibility;
	
	void OnBecameVisible()
	{
		visibility = true;
	}
	
	void OnBecameInvisible()
	{
		visibility = false;
	}
}
