/*
 * Turns a mouse drag into lane shifts. The press stores a start point. On release, a drag longer
 * than pSensitivity is converted to an angle, mapped to one of eight 45-degree sectors, and passed
 * to Player.OnUserInput.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour
{
	
	public Player _Player;
	private bool mbActive = false;
	
	public float pSensitivity = 10.0f;
	private Vector3 tvBeginPos = new Vector3(0,0,0);
	
	public float mfAngle = 0.0f;
	public int miAngle = 8;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		{
			if(Input.GetMouseButtonDown(0))
			{
				mbActive = true;
				tvBeginPos = Input.mousePosition;
			}
			
		}	
		
		
		
			if(Input.GetMouseButtonUp(0)&&mbActive)
			{
				Vector3 tvEndPos = Input.mousePosition;
				Vector3 tvDifference = tvEndPos - tvBeginPos;
				//find the radians and convert to degree.
				if(Vector3.Magnitude(tvDifference) > pSensitivity)
				{
					mfAngle = Mathf.Atan2(tvDifference.y, tvDifference.x);
					mfAngle = Mathf.Rad2Deg * mfAngle;
				
					if(mfAngle < 0)
						mfAngle = 360 + mfAngle;
				
					miAngle = (int)mfAngle;
					// Sector = degrees / 45. A drag of (-30, 10) is about 162 degrees, which is
					// sector 3 and a left shift. Sectors 0 and 7 shift right, and the downward
					// sectors 5 and 6 do nothing.
					miAngle = miAngle/45;
					
					switch(miAngle)
					{
					case 0:
					case 7:
						_Player.OnUserInput(ePlayerInputType.JumpRight);
						break;
					
					case 1:
					case 2:
					case 3:
					case 4:
						_Player.OnUserInput(ePlayerInputType.JumpLeft);
						break;
						
					case 5:
					case 6:
						break;
						
					}
					mbActive = false;
				
				}
				
				
				
			}
	}
}
