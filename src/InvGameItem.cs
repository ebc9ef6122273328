/// <summary>
/// An item in play: a database item with a quality and a level of its own.
/// </summary>

[System.Serializable]
public class InvGameItem
{
	/// <summary>
	/// Twelve qualities, worst first; the examples draw one of them at random.
	/// </summary>

	public enum Quality
	{
		Broken,
		Cursed,
		Damaged,
		Worn,
		Sturdy,
		Polished,
		Improved,
		Crafted,
		Superior,
		Enchanted,
		Epic,
		Legendary,
	}

	public int id;
	public InvBaseItem baseItem;
	public Quality quality = Quality.Sturdy;
	public int itemLevel = 1;

	public InvGameItem (int id, InvBaseItem bi)
	{
		this.id = id;
		baseItem = bi;
	}
}
