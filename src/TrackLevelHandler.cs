/*
 * Cycles two separate lists of track segments. SurfaceMovement reports each time a segment wraps
 * past the camera, and that list's current TrackInfo counts one loop. After totalLoops loops the
 * handler moves to the next TrackInfo, wrapping to index 0, and gives its transform and reference
 * point to SurfaceMovement. Start and init both select the first entry of each list, and init also
 * clears every loop count when a run restarts.
 */
using UnityEngine;

[System.Serializable]
public class TrackInfo
{
	public string trackName;
	public GameObject track;
	public int totalLoops;
	/// <summary>
	/// Counted up by updateLooping and set back to 0 once it equals totalLoops.
	/// </summary>
	public float currentLoop;
	public Transform trackRefPoint;
	public Transform obstacleCreatPoint;
	public enum trackState
	{
		IDLE,
		ACTIVE
	}
	public trackState state;
}
public class TrackLevelHandler : MonoBehaviour 
{
	public TrackInfo[] firstTrack;
	public TrackInfo[] secondTrack;
	public int firstTrackIndex;
	public int secondTrackIndex;
	public Transform mainCamera;
	public SurfaceMovement surfaceMovement;

	void Start ()
	{
		firstTrackIndex = 0;
		secondTrackIndex = 0;
		firstTrack[firstTrackIndex].state = TrackInfo.trackState.ACTIVE;
		secondTrack[secondTrackIndex].state = TrackInfo.trackState.ACTIVE;
	}

	public void init ()
	{
		firstTrackIndex = 0;
		secondTrackIndex = 0;
		firstTrack[firstTrackIndex].state = TrackInfo.trackState.ACTIVE;
		secondTrack[secondTrackIndex].state = TrackInfo.trackState.ACTIVE;
		for(int i = 0;i < firstTrack.Length;i++)
		{
			firstTrack[i].currentLoop = 0;
		}
		for(int i = 0;i < secondTrack.Length;i++)
		{
			secondTrack[i].currentLoop = 0;
		}
	}
	/// <summary>
	/// trackNumber 0 selects the first list and any other value selects the second. With totalLoops
	/// of 3, the third call resets currentLoop and switches the environment.
	/// </summary>
	public void updateLooping (int trackNumber)
	{
		if(trackNumber == 0)
		{
			firstTrack[firstTrackIndex].currentLoop++;
			if(firstTrack[firstTrackIndex].currentLoop == firstTrack[firstTrackIndex].totalLoops)
			{
				firstTrack[firstTrackIndex].currentLoop = 0;
				ChangeEnviroment(firstTrack[firstTrackIndex],secondTrack[secondTrackIndex],trackNumber);
			}
		}
		else
		{
			secondTrack[secondTrackIndex].currentLoop++;
			if(secondTrack[secondTrackIndex].currentLoop == secondTrack[secondTrackIndex].totalLoops)
			{
				secondTrack[secondTrackIndex].currentLoop = 0;
				ChangeEnviroment(secondTrack[secondTrackIndex],firstTrack[firstTrackIndex],trackNumber);
			}
		}
	}
	public void ChangeEnviroment(TrackInfo TrackTransform,TrackInfo relativeTrack,int trackNumber)
	{
		if(trackNumber == 0)
		{
			firstTrackIndex++;
			if(firstTrackIndex >= firstTrack.Length)
			{
				firstTrackIndex = 0;
			}
			surfaceMovement.firstTrack = firstTrack[firstTrackIndex].track.transform;
			surfaceMovement.Track1Reference = firstTrack[firstTrackIndex].trackRefPoint.transform;
		}
		else
		{
			secondTrackIndex++;
		}
		// This runs after either branch, so the second-track transforms are reassigned to
		// SurfaceMovement even when only the first list advanced.
		if(secondTrackIndex >= secondTrack.Length)
		{
			secondTrackIndex = 0;
		}
		surfaceMovement.secondTrack = secondTrack[secondTrackIndex].track.transform;
		surfaceMovement.Track2Referece = secondTrack[secondTrackIndex].trackRefPoint.transform;
	}
}
