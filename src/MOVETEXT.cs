/*
 * Runs a one-shot horizontal pass of a text transform: once movestart is set, Update slides it
 * along x to the stay position, holds it there for _delaytimeLimit seconds, slides it on to the
 * final position, then snaps it back to the initial x and clears movestart. currentPosX is the
 * current x target and staymidpos marks the hold; reset() returns all three to the starting state
 * at once.
 */
using UnityEngine;


// Example to use this script--> Follows x direction(right to left) x direction(left to right) back to normal position
//without any script
//but we must place parent object where we have to reset the position ; 

public class MOVETEXT : MonoBehaviour {
public float _intialPosX;
public float _intialPosY;
public float _StayPostionX;
public float _StayPostionY;
public float _FinalPostionX;
public float _FinalPostionY;
 float delaytime;
public float _delaytimeLimit;
                  public bool staymidpos;
   float Xpos;
  float Ypos;
 public float _movingSpeed;
	public Transform _GuiTextObject;
	float currentPosX;
	public  bool movestart;
    public Transform Mode1;
   public enum TextMOvingAxis
	{
		movingXdir,
		movingYdir,
		movingBothdir
		
	}
	public TextMOvingAxis _currentdir=TextMOvingAxis.movingXdir;
	public bool _MoveStart
	{
		set
		{
		  movestart=value;
		}
		get
		{
		return movestart;
		}
	}
	// Use this for initialization
	void Start () {
	
		currentPosX=_StayPostionX;
	}
	
	// Update is called once per frame
	void Update () {
		
			
	if(movestart==true)
		{
			if(_currentdir==TextMOvingAxis.movingXdir)
			{
			 // Only the movingXdir branch moves the object, and y and z are kept as they are.
			 // MoveTowards lands exactly on the target, so the zero-distance test below can be
			 // met.
			 Xpos = Mathf.MoveTowards(_GuiTextObject.transform.position.x,
				                                       currentPosX,_movingSpeed*Time.deltaTime);
				                                        _GuiTextObject.transform.position = new Vector3(Xpos,
				                                                 _GuiTextObject.transform.position.y,_GuiTextObject.transform.position.z);
				if(Vector3.Distance(new Vector3(_GuiTextObject.transform.position.x,_GuiTextObject.transform.position.y,
				             _GuiTextObject.transform.position.z),new Vector3(_StayPostionX,
						_GuiTextObject.transform.position.y,_GuiTextObject.transform.position.z))<=0 && staymidpos==false)
				{
					staymidpos=true;
					delaytime=Time.time;
					
				}
			}
		
			// Middle(stay time )
			if(staymidpos==true)
			{
				// Example: with a 2 second limit and the stay reached at Time.time 5, the target
				// switches to _FinalPostionX from time 7 on.
				if(Time.time - delaytime>=_delaytimeLimit)
				currentPosX=_FinalPostionX;
				
			}
			
			// The x bound passes only when the text is at, or just above, the final x; the exact
			// match inside then resets the cycle for the next start.
			if(_GuiTextObject.transform.position.x <= _FinalPostionX+0.005f)
			{   
				 if(Vector3.Distance(new Vector3(_GuiTextObject.transform.position.x,_GuiTextObject.transform.position.y,
				                   _GuiTextObject.transform.position.z),new Vector3(_FinalPostionX,
						_GuiTextObject.transform.position.y,_GuiTextObject.transform.position.z))<=0)
				{
				_GuiTextObject.transform.position = new Vector3(_intialPosX,_GuiTextObject.transform.position.y,
				                                                _GuiTextObject.transform.position.z);
				_MoveStart=false;
				  currentPosX=_StayPostionX; // again setting the stay position as target
				  staymidpos=false;
				}
		
		    }
		 
		}
	}
	public void  reset ()
	{
		movestart=false;
		currentPosX=_StayPostionX;
		staymidpos=false;
		_GuiTextObject.transform.position = new Vector3(_intialPosX,_GuiTextObject.transform.position.y,
		                                                _GuiTextObject.transform.position.z);
		                                               
	}
	    
}
