/*
 * Pauses game time while its object is enabled, either always or when the current scene name
 * contains one of freezeTimeSceneKeywords. On enable it registers its own GameObject as a freeze
 * lock with TimeManager, and on disable it removes that lock.
 */
using System.Collections.Generic;
using UnityEngine;

public class TimeFreezer : MonoBehaviour {
	
	
	[SerializeField]
	public bool alwaysFreeze = false;
	[SerializeField]
	public bool alwaysUnFreeze = false;
	
	[SerializeField]
	public List<string> freezeTimeSceneKeywords = new List<string>();
	
	private void OnEnable(){
		CheckFreezeTime();
	}
	
	private void OnDisable(){
		CheckUnFreezeTime();
	}
	
	[ContextMenu("CheckFreezeTime")]
	public void CheckFreezeTime(){
		if(alwaysFreeze || CheckSceneKeywords()){
			FreezeTime();
		}
	}
	
	
	[ContextMenu("CheckUnFreezeTime")]
	public void CheckUnFreezeTime(){
		// Unfreeze on disable uses the same test as freeze, so an object always releases its own
		// lock.
		if(alwaysFreeze || alwaysUnFreeze || CheckSceneKeywords()){
			UnFreezeTime();
		}
	}

	public bool CheckSceneKeywords(){
		// Matching ignores case and checks substrings, so the keyword "menu" matches the scene
		// "MainMenu". An empty list never matches.
		string LoadedLevelName = Application.loadedLevelName.ToUpper() ;
		for(int i=0 ; i<freezeTimeSceneKeywords.Count ; i++ ){
			if(LoadedLevelName.Contains(freezeTimeSceneKeywords[i].ToUpper())){
				return true;
			}
		}
		return false;
	}
	
	public void FreezeTime(){
		FreezeTime(this.gameObject);
	}
	
	public void UnFreezeTime(){
		UnFreezeTime(this.gameObject);
	}
	
	public void FreezeTime(GameObject item){
		TimeManager.FreezeTime(item);
	}
	
	public void UnFreezeTime(GameObject item){
		TimeManager.UnFreezeTime(item);
	}
}
