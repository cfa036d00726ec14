using UnityEngine;

/// <summary>
/// The button kind of GUIItem: darkens while a finger is on it and shows _texNormalState again
/// when the finger lifts. Destroying this component makes the item untappable.
/// </summary>
public class GUIItemButton : GUIItem
{
	public Texture _texNormalState;

	bool mbPressed;
	Color mcNormalColor;

	void Update()
	{
		GUITexture tex = guiTexture;
		bool pressed = tex != null && Input.GetMouseButton(0) && tex.HitTest(Input.mousePosition);
		if(pressed == mbPressed)
			return;
		mbPressed = pressed;
		if(pressed)
		{
			mcNormalColor = tex.color;
			tex.color = new Color(mcNormalColor.r * 0.7f, mcNormalColor.g * 0.7f, mcNormalColor.b * 0.7f, mcNormalColor.a);
		}
		else
		{
			tex.color = mcNormalColor;
			if(_texNormalState != null)
				tex.texture = _texNormalState;
		}
	}
}
