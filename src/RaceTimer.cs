using UnityEngine;

public class RaceTimer : MonoBehaviour {
	public static RaceTimer obj;
    [HideInInspector]
	public float seconds;
	/// <summary>
	/// Stays inactive until a race turns it on.
	/// </summary>
	void Awake () {
		obj = this;
		gameObject.SetActive (false);
	}
	void OnEnable (){
		// Each activation starts the race clock from zero.
		seconds = 0;
	}
	// Update is called once per frame
	void Update () {
		seconds += Time.deltaTime;
	}
}
