/*
 * On each left-button press, sets the object to (-1,0) or (1,0) from the sign of fp.x - lp.x; both
 * are set just before, giving 0 - 2 = -2, so it lands at (1,0).
 */
using UnityEngine;

public class MoveLeftAndRight : MonoBehaviour {
		
	    Vector2 fp;
		Vector2 lp;
		public 	float difference;
		public  Vector2 temp;
		public float Speed = 10f;
		public float rotationSpeed = 100f;
			
			void Update ()
			{
				if(Input.GetMouseButtonDown(0 ))
				{
					fp = new Vector2(0,0);
				     lp = new Vector2(2,0);
					Debug.Log(string.Empty+lp);
					if((fp.x - lp.x)>0.1 )
					transform.position = new Vector2(-1,0);
					
					else if ((fp.x-lp.x)< -0.1)
					transform.position = new Vector2(1,0);
				
				}
				
			}
	}
