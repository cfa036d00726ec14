/*
 * Each frame, shows the saved TotalBoost integer preference as this object's GUI text.
 */
using UnityEngine;

public class BoostDisplayTextManager : MonoBehaviour 
{

	void Start () 
	{
	
	}
	void Update () 
	{
		transform.gameObject.guiText.text = PlayerPrefs.GetInt("TotalBoost").ToString();
	}
}
