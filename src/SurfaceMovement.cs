using UnityEngine;

public class SurfaceMovement : MonoBehaviour 
{
	public Transform mainCamera;
	public Transform firstTrack;
	public Transform secondTrack;
	public Transform[] Tracks;
	public Vector3[] TracksPos;

	Transform mGameStartFirstTrack;				//Made for saving the original ref of track1
	Transform mGameStartSecondTrack;			//Made for saving the original ref of track2

	public Transform Track1Reference;
	Transform mGameStartFirstTrackReference;		//Made for saving the original ref of track1Reference

	public Transform Track2Referece;
	Transform mGameStartSecondTrackReference;		//Made for saving the original ref of track2Reference

	public TrackLevelHandler handleTracks;
	public static SurfaceMovement instance;


	void Start () 
	{
		instance = this;
	}

	void Awake()
	{
		// TracksPos must be at least as long as Tracks; these positions are what init restores.
		for(int i=0;i<Tracks.Length;i++)
		{
			TracksPos[i] = Tracks[i].position;
		}
		mGameStartFirstTrack = firstTrack;					//Made for saving the original ref of track1
		mGameStartSecondTrack = secondTrack;				//Made for saving the original ref of track2
		
		mGameStartFirstTrackReference = Track1Reference;	//Made for saving the original ref of track1Reference
		mGameStartSecondTrackReference = Track2Referece;	//Made for saving the original ref of track2Reference
	}

	void FixedUpdate () 
	{
		// A track jumps forward only once both it and its reference point are behind the camera,
		// landing at the other track's reference z.
		if(firstTrack.position.z < mainCamera.position.z)
		{
			if(Track1Reference.position.z < mainCamera.position.z)
			{
				// updateLooping may switch firstTrack and Track1Reference to the next section, so
				// the move below places the new section ahead.
				handleTracks.updateLooping(0);
				float z = Track2Referece.position.z;
				firstTrack.position = new Vector3(firstTrack.position.x,firstTrack.position.y,z);
			}
		}
		// Runs after the first block, so it reads any references ChangeEnviroment just replaced.
		if(secondTrack.position.z < mainCamera.position.z)
		{
			if(Track2Referece.position.z < mainCamera.position.z)
			{
				handleTracks.updateLooping(1);
				float z = Track1Reference.position.z;
				secondTrack.position = new Vector3(secondTrack.position.x,secondTrack.position.y,z);
			}
		}
	}

	/// <summary>
	/// Puts every track back where Awake found it and restores the starting section references.
	/// </summary>
	public void init()						//Made for resseting the all the tracks in game
	{
		for(int i=0;i<Tracks.Length;i++)
		{
			Tracks[i].position = TracksPos[i];
		}
		firstTrack = mGameStartFirstTrack;						//Made for resseting the original ref of track1
		secondTrack = mGameStartSecondTrack;					//Made for resseting the original ref of track2

		Track1Reference = mGameStartFirstTrackReference;		//Made for resseting the original ref of track1Reference
		Track2Referece = mGameStartSecondTrackReference;		//Made for resseting the original ref of track2Reference
	}
}
