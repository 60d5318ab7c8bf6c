/*
 * Runs a reward panel. Coins are added to the user data either directly or with an animation that
 * reads the amount from DesiredMoney, sets the fly label, tweens the money image and counts
 * TargetText up while TimeManager.scale is held at 1. When the count ends, the saved scale comes
 * back and the panel hides.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class RewardResponses : MonoBehaviour {
	public GameObject MoneyImage;
	public Text TargetText;
	public Text FlyText;
	public Text DesiredMoney;
	
	void Start () {
	
	}
	
	public void CoinReward(int coin)
	{
        Main.Sington().GetUserData().money += coin;
	}

	public void CoinRewardWithAnim(float pesent=1)
	{
		// DesiredMoney must hold integer text; int.Parse throws before any coins are added.
		int coin = int.Parse(DesiredMoney.text);
	    Main.Sington().GetUserData().money +=coin;

		if(FlyText != null)
		{
			FlyText.text = "+" + TargetText.text;
		}
		
		if(MoneyImage != null)
		{
			MoneyImage.GetComponent<UITween>().SetShow ();
			MoneyImage.GetComponent<UITween>().Hide ();
			Invoke("hideAniMoney",  0.4f);
		}

		transform.GetComponent<WatchAdGetReward> ().waitAdButton.gameObject.SetActive (false);
		if(TargetText != null)
		{
			MasterAudio.PlaySound("GetReward");
			float _timeScale = TimeManager.scale;
			TimeManager.scale = 1;
		    // With coin 50 and pesent 1 the range is 50 to 100, so TargetText rises by 50 over one
		    // second from its current value.
		    StartCoroutine(DoAnim(TargetText, coin, (int)(coin + coin*pesent), 1f, () =>
		    {
			    TimeManager.scale = _timeScale;
			    transform.GetComponent<WatchAdGetReward>().gameObject.SetActive(false);
			    this.transform.gameObject.SetActive(false);
		    }));
		}
	}
	
	public void hideAniMoney()
	{
		MoneyImage.SetActive(false);
	}
	
	public IEnumerator DoAnim(Text numberText, int from, int to, float time=2, Action callback=null)
	{
		float timer = 0;
		int target = int.Parse(numberText.text);
		
		
		while(timer <= time)
		{
            Debug.Log("DoAnim");
			timer += Time.deltaTime;
			numberText.text = ((int)(target + timer/time*(to-from))).ToString();
			yield return 0;
		}
		numberText.text = (target + (to - from)).ToString();
		
		if(callback!=null)
		{
			callback();
		}
	}
}
