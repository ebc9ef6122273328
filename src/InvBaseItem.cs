using UnityEngine;

/// <summary>
/// Definition of an inventory item, as kept in an item database.
/// </summary>

[System.Serializable]
public class InvBaseItem
{
	/// <summary>
	/// Where the item is worn; None for an item that isn't.
	/// </summary>

	public enum Slot
	{
		None,
		Weapon,
		Shield,
		Head,
		Body,
		Feet,
	}

	public int id;
	public string name;
	public Slot slot = Slot.None;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;

	/// <summary>
	/// Prefab shown on the attachment point of the item's slot while it is equipped.
	/// </summary>

	public GameObject attachment;
}
