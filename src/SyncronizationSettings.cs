/*
 * Groups the four panel sets, initial and sync for both GPG and iCloud, so one serialized field
 * configures all of them.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using CodeStage.AntiCheat.ObscuredTypes;

[System.Serializable]
public class SyncronizationSettings
{
	public SyncronizationInfoGPGInitial initialSyncPanelGPG;

	public SyncronizationICloudInitial initialSyncPanelIcloud;

	public SyncronizationInfoGPGSync syncPanelGPG;

	public SyncronizationInfoICloudSync syncPanelIcloud;
}
