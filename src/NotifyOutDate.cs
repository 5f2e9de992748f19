/*
 * Stores and reads one persistent "OUTDATED" flag in ObscuredPrefs through two static helpers.
 */
using UnityEngine;

public class NotifyOutDate : MonoBehaviour
{
	public static void SetOutDate(bool value)
	{
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool("OUTDATED", value);
	}

	public static bool IsOutDate()
	{
		return CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetBool("OUTDATED");
	}
}
