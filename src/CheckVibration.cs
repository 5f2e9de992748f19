using UnityEngine;

public class CheckVibration : MonoBehaviour {

	public GameObject toggleVibrationGO;

	bool isCheckVibration = false;
	bool hasVibrator = false;

	void Start () {
#if UNITY_ANDROID && !UNITY_EDITOR

		hasVibrator = VibrationManager.HasVibrator();

		toggleVibrationGO.SetActive(hasVibrator);

#elif UNITY_IOS && !UNITY_EDITOR

#else
		toggleVibrationGO.SetActive(false);
#endif	
	}

}
