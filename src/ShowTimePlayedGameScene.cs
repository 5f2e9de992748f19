/*
 * Every frame, shows the stored total play time, the live realtime counter when its owner exists,
 * and recording support.
 */
using UnityEngine;

public class ShowTimePlayedGameScene : MonoBehaviour
{
	public UILabel label;

	public UILabel label1;

	public UILabel everyplayLabel;

	private void Update()
	{
		label.text = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("TotalTimePlayed").ToString();
		if (MyRealTimePlayed.obj != null)
		{
			label1.text = MyRealTimePlayed.obj.myRealtime.ToString();
		}
		everyplayLabel.text = MenuSettings.isRecordingSuport.ToString();
	}
}
