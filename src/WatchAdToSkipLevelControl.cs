/*
 * Controls the buttons that let a player watch an ad to skip to the next level. On start it shows
 * them only if a skip is possible and wires up the ad callbacks. A reward advances the saved
 * level, unlocks it and reloads the scene through the loading screen.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;
using ZallalinCode;

public class WatchAdToSkipLevelControl : MonoBehaviour {
	
	public WatchAdButtonWithTwoStates[] skipButtons;

	/// <summary>
	/// Unity calls Reset when the component is added or reset in the editor, so the button list
	/// fills itself.
	/// </summary>
	public void Reset()
	{
		GetSkipButtons();
	}
	[ContextMenu("GetSkipButtons")]
	public void GetSkipButtons()
	{
		skipButtons = gameObject.GetComponentsInChildren<WatchAdButtonWithTwoStates>(true);
	}

	void Start () 
	{
		if(skipButtons.Length==0)
		{
			GetSkipButtons();
		}

		if(CanShowSkipButton())
		{
			for(int i = 0;i<skipButtons.Length;i++)
			{
				skipButtons[i].onNoAvailable.AddListener(OnAdNoAvailable);
				skipButtons[i].OnReward.AddListener(OnSkilLevel);
				
			}
		}
		else
		{
			for(int i = 0;i<skipButtons.Length;i++)
			{
				skipButtons[i].gameObject.SetActive(false);
				
			}
		}

	}
	void OnAdNoAvailable()
	{
		InfoWindowsCtrl.AddInfo(gameObject,WatchAdToUnlockItem.noAdsAvailable,string.Empty,true,string.Empty);
	}
	void OnSkilLevel()
	{
		if(CanShowSkipButton())
		{
			// Disabling this component makes CanShowSkipButton return false, so a second reward
			// cannot skip twice.
			this.enabled = false;
			Main.Sington().GetUserData().nowlevel++;
			Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).isunlcok=true;
			MasterAudio.StopEverything();
			TimeManager.scale=1;
			Debug.Log("OnSkilLevel Tip Time Scale "+TimeManager.scale);
			Loading.LoadScene(Application.loadedLevelName,"Loading");
		}
	}
	bool CanShowSkipButton()
	{
		
		bool canAdd = true;
		
		if(canAdd)
		{
			// The next level counts as missing when it has no data or a time of zero or less.
			if(Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel+1)==null ||
			   Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel+1).Time<=0)
			{
				Debug.Log(" Last Level");
				canAdd=false;
			}
			else
			{
				Debug.Log(Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel+1).Key);
			}
		}
		
		if(canAdd)
		{
			if(Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel+1).isunlcok)
			{
				Debug.Log("Next Level unlocked");
				canAdd=false;
			}
		}
		
		if(canAdd)
		{
			if(!enabled)
			{
				Debug.Log("Has Skip Level");
				canAdd = false;
			}
		}
		
		Debug.Log("Can Show Skip Button : "+Main.Sington().GetUserData().nowlevel+" --> "+canAdd);
		return canAdd;
	}
}
