using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Database of item definitions. Each database of the scene registers itself as it wakes.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Database")]
public class InvDatabase : MonoBehaviour
{
	static public List<InvDatabase> list = new List<InvDatabase>();

	public List<InvBaseItem> items = new List<InvBaseItem>();

	void Awake () { list.Add(this); }

	void OnDestroy () { list.Remove(this); }

	/// <summary>
	/// The item with the specified ID in any database, or null.
	/// </summary>

	static public InvBaseItem FindByID (int id)
	{
		foreach (var db in list)
			foreach (var item in db.items)
				if (item.id == id) return item;
		return null;
	}
}
