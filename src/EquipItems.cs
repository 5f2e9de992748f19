using UnityEngine;

/// <summary>
/// Equip all the items listed in the array instantly on start.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	/// <summary>
	/// IDs are looked up in InvDatabase; unknown ones only log a warning.
	/// </summary>
	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment equipment = GetComponent<InvEquipment>();
			// Adds the equipment component if it is missing, so the object never needs it set up
			// in advance.
			if (equipment == null) equipment = gameObject.AddComponent<InvEquipment>();

			int itemLevelOffset = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem item = InvDatabase.FindByID(id);

				if (item != null)
				{
					InvGameItem gameItem = new InvGameItem(id, item);
					// Random.Range with ints excludes the upper bound, so quality is 0..11.
					gameItem.quality = (InvGameItem.Quality)Random.Range(0, itemLevelOffset);
					gameItem.itemLevel = NGUITools.RandomRange(item.minItemLevel, item.maxItemLevel);
					equipment.Equip(gameItem);
				}
				else
				{
					Debug.LogWarning("Can't resolve the item ID of " + id);
				}
			}
		}

		// No need for this script anymore
		Destroy(this);
	}
}
