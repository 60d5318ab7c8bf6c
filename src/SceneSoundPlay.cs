/*
 * Plays a named MasterAudio sound on start and stops every instance of it when disabled.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
public class SceneSoundPlay : MonoBehaviour {

	public string soundName = "Water_OceanLoop";
	void Start ()
	{	
		MasterAudio.PlaySound(soundName);
	}

	void OnDisable()
	{
		MasterAudio.StopAllOfSound(soundName);
	}
}
