/*
 * Serializable status label and control set for the GPG sync panel.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using CodeStage.AntiCheat.ObscuredTypes;

[Serializable]
public class SyncronizationInfoGPGSync
{
	public UILabel synchronizationStatus;

	public GameObject[] controlElements;
}
