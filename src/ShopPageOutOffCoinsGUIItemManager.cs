/*
 * Handles a yes/no popup: once settled, Yes loads ShopPageScreen, while No loads GarageScreen and
 * instantiates a new copy of the GarageSubscreenmanager object.
 */
using UnityEngine;

public class ShopPageOutOffCoinsGUIItemManager : GUIItemsManager {
	public GameObject GarageSubscreenmanager;
	void Start () {
			
		Init();
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	// Handle item selection
	public override void OnSelectedEvent(GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled
			&& _screenManager != null)
		{
			if(item.name == "Yes")
				
			{
				_screenManager.LoadScreen("ShopPageScreen");
				
			}
         if(item.name=="No")
			{
			_screenManager.LoadScreen("GarageScreen");
				Instantiate(GarageSubscreenmanager);
				
			}
		
		}
		
	}
	
	
}
