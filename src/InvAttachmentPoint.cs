using UnityEngine;

/// <summary>
/// Attachment point fo items -- such as a weapon or a shield.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	public InvBaseItem.Slot slot;
	GameObject mPrefab;
	GameObject mChild;

	/// <summary>
	/// Attach the specified prefab to the attachment point.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		// Passing the current prefab again returns the existing child without re-instantiating.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			// The old child is destroyed first; passing null just clears the point.
			if (mChild != null) Destroy(mChild);

			if (mPrefab != null)
			{
				Transform t = transform;
				mChild = Instantiate(mPrefab, t.position, t.rotation) as GameObject;
				Transform c = mChild.transform;
				// After parenting, the local pose is reset so the child sits exactly on this
				// point.
				c.parent = t;
				c.localPosition = Vector3.zero;
				c.localRotation = Quaternion.identity;
				c.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
