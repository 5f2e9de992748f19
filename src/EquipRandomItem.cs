using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Simple example script of how to equip a random item from the InvDatabase's sample entries.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;

		// Only the first database is used; an empty list equips nothing.
		List<InvBaseItem> items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		// Total number of random qualities
		int itemLevelOffset = 12;

		// Equip a randomly-chosen item
		int genItemID = Random.Range(0, items.Count);
		InvBaseItem item = items[genItemID];
		// The random index doubles as the item id, which is valid only when list positions match
		// ids.
		InvGameItem gameItem = new InvGameItem(genItemID, item);
		gameItem.quality = (InvGameItem.Quality)Random.Range(0, itemLevelOffset);
		gameItem.itemLevel = NGUITools.RandomRange(item.minItemLevel, item.maxItemLevel);
		equipment.Equip(gameItem);
	}
}
