/*
 * Serializable group of iCloud initial-sync UI: the menu root, status label, controls, and panels
 * to show or hide.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using UnityEngine;

[Serializable]
public class SyncronizationICloudInitial
{
	public GameObject menuSyncronize;

	public UILabel synchronizationStatus;

	public GameObject[] controlElements;

	public GameObject[] panelsForShow;

	public GameObject[] panelsForHide;
}
