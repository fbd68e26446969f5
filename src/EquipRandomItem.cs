using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This is an example script showing how to equip a random item.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		// Does nothing when there is no equipment or the item list is empty.
		if (equipment == null) return;

		// By default, NGUI's sample database uses ID 0
		List<InvBaseItem> items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		// This number should match the number of InvGameItem.Quality enumerations in the game's scrip
		const int qualityEnumerationCount = 12;

		// Pick a random item from the database
		int rndIndex = Random.Range(0, items.Count);
		InvBaseItem baseItem = items[rndIndex];
		// The random list index doubles as the new item's ID.
		InvGameItem item = new InvGameItem(rndIndex, baseItem);

		// This custom script gives every equipped item a random quality.
		// Some games have it as such that the quality of the item is determined by who's dropping,
		// or by how powerful the enemy is. How you choose to do it is completely up to you.
		item.quality = (InvGameItem.Quality)Random.Range(0, qualityEnumerationCount);
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);

		// Finally, assign the item
		equipment.Equip(item);
	}
}
