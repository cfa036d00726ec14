using UnityEngine;

public class PowerPopUpGuiItemManager : GUIItemsManager
{
	// Use this for initialization
	
	void Start()
	{
		// Runs the inherited Init once, when the panel starts.
		Init();
	}
	
	
	// Update is called once per frame
	void Update () {
	}
}
