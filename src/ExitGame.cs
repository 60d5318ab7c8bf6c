/*
 * Backs an exit confirmation. Yes quits the application, and No destroys the dialog object.
 * ShowMoreGame opens the MoreGamesManager singleton's view and then removes the dialog.
 */
using UnityEngine;
using DG.Tweening;
using DarkTonic.MasterAudio;
using UnityEngine.UI;
using GameSystem.GameDataSystem;
using Common;
using JsonData;
using Helper;
using pelbeLix;
using WelbeVel.Common;
using WelbeVel.MoreGames;
using WelbeVel.AdManager;

public class ExitGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	public void Yes()
	{
		Application.Quit();
		Debug.Log("Application.Quit ();");
	}

	public void No()
	{
		Destroy(this.gameObject);
	}


    

	public void ShowMoreGame()
    {
        Singleton<MoreGamesManager>.GetInstance().Show();
        Destroy(gameObject);
    }
}
