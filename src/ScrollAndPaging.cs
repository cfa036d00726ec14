using UnityEngine;

namespace Voidroids
{
	/// <summary>
	/// A screen whose pages lie side by side, one screen width apart (page n holds the items at
	/// viewport x n to n+1). A sideways drag moves the screen's root and settles on the next or
	/// previous page; a tap without a drag still selects.
	/// </summary>
	public class ScrollAndPaging : GUIItemsManager
	{
		const float DRAG_PIXELS = 20f;	// a touch moving less than this is a tap
		const float PAGE_TURN = 0.15f;	// part of the screen width a drag needs to turn the page
		const float SNAP_SPEED = 4f;	// screen widths a second

		Vector3 mvBasePos;
		float mfOffset;		// scroll in screen widths: 0 on the first page, -n on page n
		float mfDragStartX;
		float mfDragStartOffset;
		bool mbTouching;
		bool mbDragging;
		bool mbScrollInit;
		int miPage;
		int miPageCount = 1;

		/// Init() plus the scroll's starting place.
		public void InitScroll()
		{
			mvBasePos = transform.position;
			mfOffset = 0f;
			miPage = 0;
			mbScrollInit = true;
			Init();
		}

		protected override void LateUpdate()
		{
			mbDragged = false;
			if(mbScrollInit)
			{
				if(meState == eGUI_ITEMS_MANAGER_STATE.Settled && InputEnabled())
					Drag();
				else
					mbTouching = false;
				if(!mbTouching)
					mfOffset = Mathf.MoveTowards(mfOffset, -miPage, SNAP_SPEED * Time.deltaTime);
				transform.position = mvBasePos + new Vector3(mfOffset, 0f, 0f);
			}
			base.LateUpdate();
		}

		void Drag()
		{
			if(Input.GetMouseButtonDown(0))
			{
				mbTouching = true;
				mbDragging = false;
				mfDragStartX = Input.mousePosition.x;
				mfDragStartOffset = mfOffset;
				miPageCount = CountPages();
			}
			if(!mbTouching)
				return;
			float dx = (Input.mousePosition.x - mfDragStartX) / Screen.width;
			if(Mathf.Abs(dx) * Screen.width > DRAG_PIXELS)
				mbDragging = true;
			if(mbDragging)
				mfOffset = Mathf.Clamp(mfDragStartOffset + dx, 1 - miPageCount, 0f);
			if(Input.GetMouseButton(0))
				return;
			// released
			mbTouching = false;
			if(!mbDragging)
				return;
			int page = Mathf.FloorToInt(0.5f - mfDragStartOffset);
			if(dx < -PAGE_TURN)
				page++;
			else if(dx > PAGE_TURN)
				page--;
			miPage = Mathf.Clamp(page, 0, miPageCount - 1);
			mbDragged = true;
		}

		int CountPages()
		{
			float maxX = 0f;
			foreach(GUIItem item in GetComponentsInChildren<GUIItem>())
			{
				if(item.transform.position.x - mfOffset > maxX)
					maxX = item.transform.position.x - mfOffset;
			}
			return Mathf.FloorToInt(maxX) + 1;
		}
	}
}
