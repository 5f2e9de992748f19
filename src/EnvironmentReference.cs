/*
 * Publishes the most recently awakened instance through the static obj field for global access.
 */
using UnityEngine;

public class EnvironmentReference : MonoBehaviour {

	public static EnvironmentReference obj;

	public void Awake(){
		obj = this;
	}
}
