/*
 * Keeps this object alive across scene loads; an editor menu command deletes every object named
 * Tree.
 */
using UnityEngine;

public class Dontde : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(gameObject);
	}
	[ContextMenu("DestroyTrees")]
	void DestroyTrees ()
	{	
		
		while(GameObject.Find("Tree")!=null)
		{
			DestroyImmediate(GameObject.Find("Tree"));
		}
	}
}
