/*
 * Scales an object and its material's texture to show a fill fraction along one axis. FixedUpdate
 * first applies the current value and then moves it toward a target. An object named
 * "XP_ProgressBar" drains toward 0 and ends the run when empty. One named "Enery_ProgressBar"
 * eases toward energyLevel.
 */
using UnityEngine;

public class ProgrssbarScript : MonoBehaviour 
{
	public enum ProgressBarType {Horizontal,Vertical}
	public Transform _AnchorObjectTransform;
	
	public ProgressBarType _Type=ProgressBarType.Horizontal;
	
	public float energyLevel;
	public float _Completion=1;
	
	private Vector2 mvTextureScale = new Vector2(1,1);
	private Vector2 mvTextureOffset = new Vector2(0,0);
	private Vector3 mvAnchorScale = new Vector3(1,1,1);
	// Use this for initialization
	void Start () 
	{
		if(_AnchorObjectTransform == null)
	    {
			_AnchorObjectTransform = gameObject.transform;
	    }
	}
	
	public void setCompletion(float completion)
	{
		switch(_Type)
		{
				case ProgressBarType.Horizontal:
					// Horizontal example: a completion of 0.25 gives x scale 0.25, texture scale
					// 0.25 and offset 0.75, so the bar shows the right-hand quarter of its
					// texture.
					mvTextureScale.x = completion;
					mvAnchorScale.x = completion;
					mvTextureOffset.x = 1.0f - completion;
					
					_AnchorObjectTransform.localScale = mvAnchorScale;
					renderer.material.mainTextureScale = mvTextureScale;
					renderer.material.mainTextureOffset = mvTextureOffset;
				break;
			
				case ProgressBarType.Vertical:
					mvTextureScale.y = completion;
					mvAnchorScale.y = completion;					
					// Vertical bars keep offset 0, so they show the lower part of the texture.
					mvTextureOffset.y = 0;
					
					_AnchorObjectTransform.localScale = mvAnchorScale;
					renderer.material.mainTextureScale = mvTextureScale;
					renderer.material.mainTextureOffset = mvTextureOffset;
				break;
		}
	}
	
	void FixedUpdate () 
	{
	    // The value applied here is the one from the previous step. The change made below shows up
	    // on the next fixed update.
	    setCompletion(_Completion);
		
		if(transform.name == "XP_ProgressBar")
		{
			// Starting from 1, reaching 0 takes about 1429 fixed steps, roughly 28.6 s at a 0.02 s
			// step. MoveTowards lands exactly on 0, so the equality test below is reached.
			_Completion = Mathf.MoveTowards(_Completion,0,0.0007f);
			if(_Completion == 0)
			{
				GamePlayHandler.instance.GameOverResetCondition();
				Destroy(GameObject.Find("Xp_Camera(Clone)"));
			}
		}
		else if(transform.name == "Enery_ProgressBar")
		{
			_Completion = Mathf.MoveTowards(_Completion,energyLevel,0.01f);
		}
			
	}
}
