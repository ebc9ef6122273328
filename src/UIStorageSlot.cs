using UnityEngine;

/// <summary>
/// Script responsible for handling an indicidual storage slot.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;
	public int slot = 0;

	protected override InvGameItem observedItem { get { return (storage != null) ? storage.GetItem(slot) : null; } }

	protected override InvGameItem Replace (InvGameItem item)
	{
		// Without storage the item is handed back unchanged, and observedItem reads null.
		return (storage != null) ? storage.Replace(slot, item) : item;
	}
}
