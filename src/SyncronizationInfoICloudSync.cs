/*
 * Serializable status label and control set for the iCloud sync panel.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SocialPlatforms;

[Serializable]
public class SyncronizationInfoICloudSync
{
	public UILabel synchronizationStatus;

	public GameObject[] controlElements;
}
