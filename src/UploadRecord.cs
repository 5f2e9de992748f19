/*
 * On click, opens Everyplay's sharing dialog without changing isStoped.
 */
using UnityEngine;

public class UploadRecord : MonoBehaviour {
	void Start () {
	}

	void OnClick(){
		Everyplay.ShowSharingModal ();
	}
}
