/*
 * Has the same fields as the iCloud initial group, holding the GPG initial-sync menu, status
 * label, controls and panels.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SocialPlatforms;

[Serializable]
public class SyncronizationInfoGPGInitial
{
	public GameObject menuSyncronize;

	public UILabel synchronizationStatus;

	public GameObject[] controlElements;

	public GameObject[] panelsForShow;

	public GameObject[] panelsForHide;
}
