/*
 * Plays the "Help" tween each time the screen is enabled, not just on first load. Back returns to
 * the Cover scene and Play goes to SceneSelect, both through ChangeScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using DarkTonic.MasterAudio;
using UnityEngine.UI;
using GameSystem.GameDataSystem;
using Common;
using WelbeVel.AdManager;

public class HelpCtrl : MonoBehaviour {

    // Use this for initialization
    void OnEnable () {
        UITween.ShowTween("Help");
    }
	
	public void OnBack()
	{
        
		ChangeScene.StartChange("Cover",2f);
	}


	public void OnPlay()
	{
        ChangeScene.StartChange("SceneSelect", 2f);
	}
}
