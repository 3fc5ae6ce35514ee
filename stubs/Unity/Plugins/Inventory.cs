// Stand-in for NGUI's example inventory (InvBaseItem, InvGameItem, InvDatabase, InvEquipment), as the equip examples call it.
using System.Collections.Generic;
using UnityEngine;

public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Head, Hands, Feet, Trinket }
	public int id;
	public string name;
	public Slot slot;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
}

public class InvGameItem
{
	public enum Quality { Broken, Worn, Plain, Sturdy, Fine, Polished, Superior, Rare, Enchanted, Epic, Heroic, Legendary }
	public readonly int id;
	public readonly InvBaseItem baseItem;
	public Quality quality = Quality.Plain;
	public int itemLevel = 1;
	public InvGameItem(int id, InvBaseItem baseItem) { this.id = id; this.baseItem = baseItem; }
}

public class InvDatabase : MonoBehaviour
{
	public List<InvBaseItem> items = new List<InvBaseItem>();
	public static InvDatabase[] list { get { return FindObjectsOfType<InvDatabase>(); } }
	/// <summary>
	/// Matches the plain id in any database, whereas NGUI's FindByID reads the database id from the
	/// upper 16 bits and the item id from the lower ones.
	/// </summary>
	public static InvBaseItem FindByID(int id)
	{
		foreach (InvDatabase db in list)
			foreach (InvBaseItem item in db.items)
				if (item.id == id) return item;
		return null;
	}
}

public class InvEquipment : MonoBehaviour
{
	readonly Dictionary<InvBaseItem.Slot, InvGameItem> equipped = new Dictionary<InvBaseItem.Slot, InvGameItem>();
	// Puts the item on its slot and returns the one it replaces.
	public InvGameItem Equip(InvGameItem item)
	{
		InvGameItem previous;
		equipped.TryGetValue(item.baseItem.slot, out previous);
		equipped[item.baseItem.slot] = item;
		Debug.Log(name + " equips " + item.quality + " " + item.baseItem.name + " (level " + item.itemLevel + ") on " + item.baseItem.slot);
		return previous;
	}
}
