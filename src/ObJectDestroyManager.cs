/*
 * Gives a spawned object a lifetime and ties it to the game state. While the game runs, a timer
 * counts up and the object destroys itself once it reaches DelayTime. Pausing hides its child
 * once, and resuming or the running state shows it again. Game over or the destroy flag removes
 * the object at once.
 */
using UnityEngine;

public class ObJectDestroyManager : MonoBehaviour 
{
	
	
	public static ObJectDestroyManager _Instance;
	
	/// <summary>
	/// The pause menu sets this to DelayTime to force destruction on the next Update while the game
	/// is running.
	/// </summary>
	public float GenerationTime = 0f;           
	public float DelayTime;                 	
	
    public Transform mytransform;
	public GameObject child;

	/// <summary>
	/// Stays true until a pause first hides the child. After that, every running frame re-enables
	/// the child.
	/// </summary>
	bool CheckActive = true;
  
	void Start()
	{
		_Instance = this;
		mytransform = this.transform;
	}
	
	void Update()
	{
		if (GamePlayHandler.instance._IsgameStart)
		{
			if(!CheckActive)
			{
				child.SetActive(true);
			}
			
			GenerationTime += Time.deltaTime;
			
			// The comparison is >=, so a timer set exactly to DelayTime also triggers removal.
			if(GenerationTime >= DelayTime && mytransform.gameObject != null)
			{
				Destroy(mytransform.gameObject);
			}
		}
		if (GamePlayHandler.instance.BikeMovePause)
		{
				
			print ("click the pause button");
			if(CheckActive)
			{
				 child.SetActive(false);
				 CheckActive = false;
			}
		}

		if (GamePlayHandler.instance._IsResume)
		{
			child.SetActive(true);
		}
		  
		if(GamePlayHandler.instance._IsgameOver && mytransform.gameObject != null)
		{
			Destroy(mytransform.gameObject);
		}		
		
		if(GamePlayHandler.instance.oncedestroy && mytransform.gameObject != null)
		{
			Destroy(mytransform.gameObject);
		}	
	}
}
