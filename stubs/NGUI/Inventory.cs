// Stand-in for the inventory example classes of the NGUI package (not on this machine), written
// from what EquipItems and EquipRandomItem call: item templates in databases, items made from them,
// and equipment that holds what is equipped.
using System.Collections.Generic;
using UnityEngine;

/// <summary>An item template with the range of levels an item made from it can have.</summary>
public class InvBaseItem
{
	public int minItemLevel = 1;
	public int maxItemLevel = 1;
}

public class InvGameItem
{
	public enum Quality { Junk, Poor, Worn, Plain, Common, Fine, Good, Superior, Rare, Heroic, Epic, Legendary }

	public int id;
	public InvBaseItem baseItem;
	public Quality quality;
	public int itemLevel;

	public InvGameItem(int id, InvBaseItem baseItem)
	{
		this.id = id;
		this.baseItem = baseItem;
	}
}

/// <summary>
/// A database of item templates in the scene. Each registers itself on Awake; list holds the ones
/// still alive, in that order.
/// </summary>
public class InvDatabase : MonoBehaviour
{
	static List<InvDatabase> databases = new List<InvDatabase>();
	public List<InvBaseItem> items = new List<InvBaseItem>();

	public static List<InvDatabase> list
	{
		get
		{
			databases.RemoveAll(d => d == null);
			return databases;
		}
	}

	void Awake()
	{
		databases.Add(this);
	}

	/// <summary>An item's ID is its index in the first database, as EquipRandomItem assigns it; null when there is no such item.</summary>
	public static InvBaseItem FindByID(int id)
	{
		if (list.Count == 0 || id < 0 || id >= list[0].items.Count) return null;
		return list[0].items[id];
	}
}

public class InvEquipment : MonoBehaviour
{
	public List<InvGameItem> equippedItems = new List<InvGameItem>();

	public void Equip(InvGameItem item)
	{
		equippedItems.Add(item);
	}
}
