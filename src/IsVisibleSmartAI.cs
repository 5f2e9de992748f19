/*
 * Sets both flags whenever any camera starts or stops rendering this object; Awake clears any
 * inspector-set withAnimation.
 */
using UnityEngine;

public class IsVisibleSmartAI : MonoBehaviour {

	public bool withAnimation;

	[HideInInspector]
	public bool visibility;

	void Awake()
	{
		withAnimation = false;
	}

	void  OnBecameVisible()
	{
		withAnimation = true;
		visibility = true;
	}

	void OnBecameInvisible()
	{
		withAnimation = false;
		visibility = false;
	}
}
