using UnityEngine;

public class changefontSize : MonoBehaviour {

	public GUIText _t1;
	public int _currentfontSize;
	
	// Use this for initialization
	void Start () {
		
		GetComponent<GUIText>().fontSize = GetHeight(_currentfontSize);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	int GetHeight(float value)
	{
		// Scales a size designed for a 480-pixel-high screen. For example, 20 on a screen 960
		// pixels high becomes 40.
		float cal = (value *100)/480f;
		return Mathf.RoundToInt(Screen.height * cal/100f);
	} 
}
