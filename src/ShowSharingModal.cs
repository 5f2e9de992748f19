/*
 * On click, marks recording as stopped and opens Everyplay's sharing dialog.
 */
using UnityEngine;

public class ShowSharingModal : MonoBehaviour {
	void OnClick(){
		MyEveryPlay.isStoped = true;
		Everyplay.ShowSharingModal ();
	}


}
