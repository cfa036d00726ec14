/*
 * Slides listed UI objects toward stored end positions; when _tempInApp is set, Awake first copies
 * each end position into its MenuItemEntryAnim. While _shiftUI is true, each frame moves every
 * item toward its target by at most _movementSpeed times the frame time, and StartUIShift and
 * StopUIShift switch that flag.
 */
using UnityEngine;
[System.Serializable]
public class GUIItemInfo {
	public string _itemName; 
	public GameObject _uiItem;
	public Vector3 _endPosition;
	public MenuItemEntryAnim _menuItemAnim;

}
public class GUIShiftHandler : MonoBehaviour {
	
	public GUIItemInfo[] _guiItemInfo;
	public bool _shiftUI;
	public bool _tempInApp;
	public float _movementSpeed = 0.1f;
	// Use this for initialization
	void Start () {
	
	}
	void Awake()
	{
		if(!_tempInApp)
		return;
		for(int i = 0; i < _guiItemInfo.Length; i++)
		{
		   _guiItemInfo[i]._menuItemAnim._EndPos = _guiItemInfo[i]._endPosition;
		}
	}
	// Update is called once per frame
	void Update () {
	
		if(_shiftUI)
		{
			for(int i = 0; i < _guiItemInfo.Length; i++)
			{
			   _guiItemInfo[i]._uiItem.transform.position = Vector3.MoveTowards(_guiItemInfo[i]._uiItem.transform.position,
																				_guiItemInfo[i]._endPosition, _movementSpeed*Time.deltaTime);
			}
		}
	}
	public void StartUIShift()
	{
		_shiftUI = true;
	}
	public void StopUIShift()
	{
		_shiftUI = false;
	}
}
