/*
 * Each frame while a ride is running and TutorialManager.CheckTutorial is 1, this asks
 * ObstacleCreation to create obstacles _fAiGenerationDistence ahead of the player along z.
 */
using UnityEngine;

public class ObsticleGeneration : MonoBehaviour {

    public GameObject player;
    public float _fAiGenerationDistence;
	public ObstacleCreation createObstacles;
	public GamePlayHandler GamePlayHandlervar;
	public TutorialManager TutorialManagerVar;
	public float StartTime;
	
	void Awake()
	{
		
	}
	
    void Update()
	{
		if(GamePlayHandlervar._IsgameStart == true && TutorialManagerVar.CheckTutorial == 1)
		createObstacles.CreateObstacles(new Vector3(0.0f,0.0f,player.transform.position.z+_fAiGenerationDistence));
	}
}
