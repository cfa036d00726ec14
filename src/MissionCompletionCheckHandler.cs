using UnityEngine;

/// <summary>
/// Holds the three mission task status images, set in the inspector.
/// </summary>
public class MissionCompletionCheckHandler : MonoBehaviour {
    public GUITexture Task1CompletionState;
    public GUITexture Task2CompletionState;
    public GUITexture Task3CompletionState;
    
    
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
