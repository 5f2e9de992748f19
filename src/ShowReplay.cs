/*
 * On click, marks recording as stopped and plays the last Everyplay recording.
 */
using UnityEngine;

public class ShowReplay : MonoBehaviour
{
	void OnClick ()
	{
		MyEveryPlay.isStoped = true;
		Everyplay.PlayLastRecording ();
	}
}
