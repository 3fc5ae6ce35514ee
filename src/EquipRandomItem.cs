using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Script that equips a random item when the attached widget gets clicked.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	/// <summary>
	/// Target to equip the item on.
	/// </summary>
	
	public InvEquipment equipment;

	/// <summary>
	/// Equip a random item on click.
	/// </summary>

	void OnClick ()
	{
		// Only the first database's items are drawn from, and the list index is used as the item
		// ID.
		if (equipment == null) return;
		List<InvBaseItem> items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		// Number of available item types to generate a random item from
		int typeCount = 12;

		// Pick a random item
		int index = Random.Range(0, items.Count);

		// Pick a random base item
		InvBaseItem baseItem = items[index];

		// Create an item of random quality and item level, then equip it
		InvGameItem item = new InvGameItem(index, baseItem);
		item.quality = (InvGameItem.Quality)Random.Range(0, typeCount);
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
		equipment.Equip(item);
	}
}
