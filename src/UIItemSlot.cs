using UnityEngine;

/// <summary>
/// Base of the equipment and storage slots: a click swaps the item held on the cursor with the slot's item.
/// </summary>

public abstract class UIItemSlot : MonoBehaviour
{
	/// <summary>
	/// The item held on the cursor, one for all slots.
	/// </summary>

	static public InvGameItem draggedItem;

	abstract protected InvGameItem observedItem { get; }

	abstract protected InvGameItem Replace (InvGameItem item);

	void OnClick ()
	{
		draggedItem = Replace(draggedItem);
	}
}
