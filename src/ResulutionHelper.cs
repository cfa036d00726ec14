/*
 * Scales rects laid out for a 480x320 landscape design, or 320x480 when the screen is not wider
 * than tall, to the real screen size.
 */
using UnityEngine;

public class ResulutionHelper : MonoBehaviour 
{
	private float widthFactor;
	private float heightFactor;

	public static ResulutionHelper instance;
	
	void Start () 
	{
		if((Screen.width / (float)Screen.height) > 1.0f)
		{
			widthFactor = Screen.width / 480f;
			heightFactor = Screen.height / 320f;
		}
		else
		{
			widthFactor = Screen.width / 320f;
			heightFactor = Screen.height / 480f;
		}
	}
	void Awake()
	{
		instance = this;
	}
	/// <summary>
	/// The factors are set in Start, so a call made earlier gets a zero rect. At 960x640, the rect
	/// (10,10,100,50) becomes (20,20,200,100).
	/// </summary>
	public Rect SetResulution(Rect rect)
	{
		rect = new Rect(rect.x * widthFactor,rect.y * heightFactor,rect.width * widthFactor,rect.height * heightFactor);
		return rect;
	}
}
