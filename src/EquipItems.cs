using UnityEngine;

/// <summary>
/// Script that will equip the object with the specified items.
/// If you're curious as to why something like this would be useful, it all comes down to code re-use.
/// If, for example, you have a collectable object you want to give to the player, but still have it
/// equipped on the object, you only need to place this script on the object and specify the item it
/// needs to equip.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		// Each resolvable ID is equipped with a random quality from 0 to 11 and a level within the
		// item's range. InvEquipment is added if it is missing, and unknown IDs only log a
		// warning.
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = GetComponent<InvEquipment>();
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();

			// This number should match the number of InvGameItem.Quality enumerations in the game's scrip
			const int qualityEnumerationCount = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem bi = InvDatabase.FindByID(id);

				if (bi != null)
				{
					InvGameItem gi = new InvGameItem(id, bi);

					// This custom script gives every equipped item a random quality.
					// Some games have it as such that the quality of the item is determined by who's dropping,
					// or by how powerful the enemy is. How you choose to do it is completely up to you.
					gi.quality = (InvGameItem.Quality)Random.Range(0, qualityEnumerationCount);
					gi.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
 
					eq.Equip(gi);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}
		// Removes only this component, after a single run, even when the list is empty or null.
		Destroy(this);
	}
}
