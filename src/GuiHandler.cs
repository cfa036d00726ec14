/*
 * Draws a Restart button that reloads scene 0 and restores normal time scale.
 */
using UnityEngine;

public class GuiHandler : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void OnGUI()
	{
		
		if(GUI.Button(new Rect(0f,0f,100f,100f),"Restart"))
		{
			Application.LoadLevel(0);
			Time.timeScale =1.0f;
		}
	}
}
