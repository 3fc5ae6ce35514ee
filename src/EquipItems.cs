using UnityEngine;

/// <summary>
/// Simple script that equips the item with the specified index.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	/// <summary>
	/// Item ID that gets equipped on start.
	/// </summary>
	
	public int[] itemIDs;

	/// <summary>
	/// Equips each listed item with a random quality and level, then removes this component so it
	/// runs once.
	/// </summary>
	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment ieq = GetComponent<InvEquipment>();
			if (ieq == null) ieq = gameObject.AddComponent<InvEquipment>();
			
			// Quality is drawn from 0 to 11, since Random.Range excludes its int maximum.
			int typeCount = 12; // Number of available item types break the list into
			
			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int itemID = itemIDs[i];
				InvBaseItem baseItem = InvDatabase.FindByID(itemID);

				if (baseItem != null)
				{
					InvGameItem item = new InvGameItem(itemID, baseItem);
					item.quality = (InvGameItem.Quality)Random.Range(0, typeCount);
					item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
					ieq.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + itemID);
			}
		}
		Destroy(this);
	}
}
