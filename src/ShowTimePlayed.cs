/*
 * Every frame, fills labels with the stored total play time, the cloud play time, the social user
 * name and the recording-support flag. Awake publishes the instance through static fields.
 */
using UnityEngine.SocialPlatforms;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ShowTimePlayed : MonoBehaviour
{
	public UILabel label;

	public UILabel label1;

	public UILabel labelTestBug;

	public UILabel labelUserName;

	public UILabel labelEveryPlay;

	public static ShowTimePlayed obj;

	public static bool isNotNull = false;

	private void Awake()
	{
		isNotNull = true;
		obj = this;
		// Either way, IsSetTime is true once Awake finishes.
		bool isTimeSet = ObscuredPrefs.GetBool("IsSetTime");
		if (!isTimeSet)
		{
			ObscuredPrefs.SetBool("IsSetTime", true);
		}
	}

	private void Update()
	{
		label.text = ObscuredPrefs.GetInt("TotalTimePlayed").ToString();
		labelUserName.text = Social.localUser.userName;
		// The cloud label keeps its old text until the sync manager exists.
		if (SynchronizationManager.obj != null)
		{
			label1.text = SynchronizationManager.obj.totalTimePlayedCloud.ToString();
		}
		labelEveryPlay.text = MenuSettings.isRecordingSuport.ToString();
	}
}
