using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Root component of every screen. Runs the items' entry and exit animations and hands taps on its
/// items and the back key to the subclass. Subclasses declare their own Start/Update, so the input
/// is read here in LateUpdate.
/// </summary>
public class GUIItemsManager : MonoBehaviour
{
	const float ANIM_TIME = 0.3f;

	static List<GUIItemsManager> sScreens = new List<GUIItemsManager>();	// live screens, for taps on overlapping items

	public eGUI_ITEMS_MANAGER_STATE meState;
	public ScreenManager _screenManager;

	protected bool mbDragged;	// set by ScrollAndPaging on the frame a drag ends: that release selects nothing

	MenuItemEntryAnim[] mAnims;
	float mfAnimTimer;
	float mfLeftAt = -1f;	// Time.time when the screen began to exit
	bool mbInit;
	bool mbListed;

	/// Starts the entry; a screen without MenuItemEntryAnims settles at once.
	public void Init()
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Exiting || meState == eGUI_ITEMS_MANAGER_STATE.Gone)
			return;
		mbInit = true;
		Listed();
		meState = eGUI_ITEMS_MANAGER_STATE.Entering;
		StartAnims(true);
	}

	/// Called by the ScreenManager when another screen replaces this one or the manager closes.
	public void Exit()
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Exiting || meState == eGUI_ITEMS_MANAGER_STATE.Gone)
			return;
		mfLeftAt = Time.time;
		if(!mbInit)
		{
			// never shown: gone before its Start runs
			meState = eGUI_ITEMS_MANAGER_STATE.Gone;
			Destroy(gameObject);
			return;
		}
		meState = eGUI_ITEMS_MANAGER_STATE.Exiting;
		StartAnims(false);
	}

	public virtual void OnSelectedEvent(GUIItem item)
	{
	}

	public virtual void OnBackButton()
	{
	}

	public virtual void OnEntryAnimationCompleted()
	{
	}

	public virtual void OnExitAnimationCompleted()
	{
	}

	protected bool InputEnabled()
	{
		return _screenManager == null || _screenManager._inputEnabled;
	}

	protected virtual void LateUpdate()
	{
		Listed();
		if(mAnims != null && (meState == eGUI_ITEMS_MANAGER_STATE.Entering || meState == eGUI_ITEMS_MANAGER_STATE.Exiting))
		{
			mfAnimTimer += Time.deltaTime;
			float t = Mathf.Clamp(mfAnimTimer / ANIM_TIME, 0f, 1f);
			foreach(MenuItemEntryAnim anim in mAnims)
			{
				if(anim != null)
					anim.Place(t);
			}
			if(t >= 1f)
				AnimsDone();
		}

		if(meState == eGUI_ITEMS_MANAGER_STATE.Exiting || meState == eGUI_ITEMS_MANAGER_STATE.Gone || !InputEnabled())
			return;
		if(Input.GetMouseButtonUp(0) && !mbDragged)
		{
			GUIItem item = ItemAt(Input.mousePosition);
			if(item != null && !Covered(item))
				OnSelectedEvent(item);
		}
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled && Input.GetKeyDown(KeyCode.Escape))
			OnBackButton();
	}

	void Listed()
	{
		if(!mbListed)
			sScreens.Add(this);
		mbListed = true;
	}

	void StartAnims(bool entering)
	{
		mAnims = GetComponentsInChildren<MenuItemEntryAnim>(true);
		mfAnimTimer = 0f;
		foreach(MenuItemEntryAnim anim in mAnims)
			anim.Begin(entering);
		if(mAnims.Length == 0)
			AnimsDone();
	}

	void AnimsDone()
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Entering)
		{
			meState = eGUI_ITEMS_MANAGER_STATE.Settled;
			OnEntryAnimationCompleted();
		}
		else if(meState == eGUI_ITEMS_MANAGER_STATE.Exiting)
		{
			meState = eGUI_ITEMS_MANAGER_STATE.Gone;
			OnExitAnimationCompleted();
			Destroy(gameObject);
		}
	}

	// Like a hit test on the GUI layer, a tap selects only the front-most item: another screen
	// taking input (or one that began to exit on this very frame) with an item in front wins.
	bool Covered(GUIItem item)
	{
		sScreens.RemoveAll(screen => screen == null);
		foreach(GUIItemsManager screen in sScreens)
		{
			if(screen == this || !screen.InputEnabled())
				continue;
			bool leaving = screen.meState == eGUI_ITEMS_MANAGER_STATE.Exiting || screen.meState == eGUI_ITEMS_MANAGER_STATE.Gone;
			if(leaving && screen.mfLeftAt != Time.time)
				continue;
			GUIItem front = screen.ItemAt(Input.mousePosition);
			if(front != null && front.transform.position.z > item.transform.position.z)
				return true;
		}
		return false;
	}

	// the front-most active item whose GUITexture is under the point
	GUIItem ItemAt(Vector3 point)
	{
		GUIItem hit = null;
		foreach(GUIItem item in GetComponentsInChildren<GUIItem>())
		{
			GUITexture tex = item.guiTexture;
			if(item.enabled && tex != null && tex.enabled && tex.HitTest(point)
				&& (hit == null || item.transform.position.z > hit.transform.position.z))
				hit = item;
		}
		return hit;
	}
}
