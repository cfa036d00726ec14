using UnityEngine;
[ExecuteInEditMode]
public class SaveShiftPosition : MonoBehaviour {
	
	public int _saveAtIndex;
	public bool _save;
	public GUIShiftHandler _shiftHandler;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Runs in the editor too. Ticking _save stores the item's current position as its end
		// position, then clears the flag so it fires once.
		if(_save)
		{
			_shiftHandler._guiItemInfo[_saveAtIndex]._endPosition = 
																_shiftHandler._guiItemInfo[_saveAtIndex]._uiItem.transform.position;
			_save = false;
		}
	}
}
