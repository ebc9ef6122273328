using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Storage with a fixed number of places, each holding one item or none.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Item Storage")]
public class UIItemStorage : MonoBehaviour
{
	public int maxItemCount = 8;

	Dictionary<int, InvGameItem> mItems = new Dictionary<int, InvGameItem>();

	public InvGameItem GetItem (int slot)
	{
		InvGameItem item;
		return mItems.TryGetValue(slot, out item) ? item : null;
	}

	/// <summary>
	/// Put the item in the place and return what was there. A place outside the count hands the item back.
	/// </summary>

	public InvGameItem Replace (int slot, InvGameItem item)
	{
		if (slot < 0 || slot >= maxItemCount) return item;
		InvGameItem prev = GetItem(slot);
		mItems[slot] = item;
		return prev;
	}
}
