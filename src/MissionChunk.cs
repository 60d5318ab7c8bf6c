using UnityEngine;

/// <summary>
/// Holds inspector-set guide and station transforms; startChunk defaults to true.
/// </summary>
public class MissionChunk : MonoBehaviour {


	public Transform[] guidePositions;
	public Transform[] stationPositions;
	public bool startChunk = true;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
