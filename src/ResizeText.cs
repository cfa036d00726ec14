/*
 * Scales the text's font size by screen width relative to 320 pixels and rounds up; for example,
 * size 12 on a 640-pixel-wide screen becomes 24.
 */
using UnityEngine;

public class ResizeText : MonoBehaviour {
	
	
	void Start () 
	{
		guiText.fontSize = (int)Mathf.Ceil( guiText.fontSize * ( Screen.width / 320f ));
	}
}
