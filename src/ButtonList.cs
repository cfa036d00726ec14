using UnityEngine;
using System.Collections.Generic;

public class ButtonList : MonoBehaviour
{
	public List<GUITexture> _button=new List<GUITexture>();
	
	public Texture2D[] normalTexture;
	public Texture2D[] selectedTexture;
	
	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Textures are picked by index, so both texture arrays need at least as many entries as
	/// _button. Every button whose name matches is selected; with no match, all show normal.
	/// </summary>
	public void SetSelectedState(string name)
	{
		//Change the texture to selected state
		for(int i=0;i<_button.Count;i++)
		{
			if(_button[i].name ==name)
			{
				_button[i].GetComponent<GUIItemButton>()._texNormalState=selectedTexture[i];	//add a selected texture
				_button[i].guiTexture.texture=selectedTexture[i];//change the normal texture to selected texture
			}
			else
			{
				_button[i].GetComponent<GUIItemButton>()._texNormalState=normalTexture[i];	//add a normal texture
				_button[i].guiTexture.texture=normalTexture[i];	//change the selected texture to normal texture
			}
		}	
	}
}
