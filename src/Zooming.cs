/*
 * Makes the object pulse in x and y around its starting scale: after 0.1 s a zoom-in target is
 * set, and each time x reaches the target Update swaps between zoom-in and zoom-out targets,
 * moving 0.1 units per second.
 */
using UnityEngine;
using System.Collections;

public class Zooming : MonoBehaviour {
	
		private  Vector3 targetValue, currentValue; 		
		private float speed = 0.1f;		
		
		// Use this for initialization
		void Start () 
		{
			currentValue =transform.localScale;		
			StartCoroutine(StartAction(0.1f));						
		}
		
		// Update is called once per frame
		void Update () 
		{
			transform.localScale = new Vector3(Mathf.MoveTowards(transform.localScale.x,targetValue.x,speed * Time.deltaTime),
			                                   Mathf.MoveTowards(transform.localScale.y,targetValue.y,speed * Time.deltaTime),
			                                   transform.localScale.z);
		   if(transform.localScale.x == targetValue.x)
		     {
			         if(targetValue.x > currentValue.x)
			             {	
			               ZoomOut();			     
			             }
			         else
			             {	
			               ZoomIn();
			             }
		     }
		}
		
		private void ZoomIn()
		{
			// Example: base scale (1.7,1.5) gives a zoom-in target of (1.8,1.7) and, in ZoomOut,
			// (1.5,1.1); the z part is never applied.
			targetValue = currentValue + new Vector3(currentValue.x/17,currentValue.y/7.5f,currentValue.z);			
		}
		
		private void  ZoomOut()
		{
		 targetValue = currentValue - new Vector3(currentValue.x/8.5f,currentValue.y/3.75f,currentValue.z);							
		}
		
		private IEnumerator  StartAction(float time)
		{			
			yield return  new WaitForSeconds(time);			
			ZoomIn();			
		}
	}
