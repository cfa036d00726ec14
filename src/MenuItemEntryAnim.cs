using UnityEngine;

/// <summary>
/// Moves its item in to _EndPos while its screen enters and back out while it exits. The screen's
/// GUIItemsManager drives it, so items that are hidden meanwhile still end in place.
/// </summary>
public class MenuItemEntryAnim : MonoBehaviour
{
	public Vector3 _EndPos;

	Vector3 mvOutPos;
	Vector3 mvFrom;
	bool mbEntering;
	bool mbOutPosKnown;

	public void Begin(bool entering)
	{
		if(!mbOutPosKnown)
		{
			// The prefab's place is the off-screen one; an item already at its end place comes
			// in from one screen width to the right.
			mvOutPos = transform.position != _EndPos ? transform.position : _EndPos + Vector3.right;
			mbOutPosKnown = true;
		}
		mbEntering = entering;
		mvFrom = entering ? mvOutPos : transform.position;
	}

	/// t runs from 0 to 1.
	public void Place(float t)
	{
		Vector3 to = mbEntering ? _EndPos : mvOutPos;
		transform.position = mvFrom + (to - mvFrom) * t;
	}
}
