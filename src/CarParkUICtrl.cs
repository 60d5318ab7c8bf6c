/*
 * Drives the car-park level's on-screen interface. Every frame it copies the rule object's
 * remaining time into a text label. It shows the pause, win and fail panels through named UITween
 * animations. It also chooses which control layout is visible from the "CtrlType" value that
 * CtrlChoose stores in PlayerPrefs. The fail panel can open only once, because the isShowFail flag
 * is never reset in this class.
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

public class CarParkUICtrl : MonoBehaviour
{
    public CarParkGameRule gameRule;
    public Text gameTimeText;
    public Text needTimeText;
    public Text goodText;
    public Text infoText;
    public GameObject pause;
    public GameObject win;
    public GameObject fail;
    public Text starBonue;
    public Text timeBonus;
    public Text totalBonus;
    public Text starInfo;
    public Text timeInfo;
    public GameObject blackmask;
    public bool isShowFail = false;
    public Button skipButton;
    public GameObject controlRoot;
    public GameObject[] ctrls;
    void Start()
    {
        // The mask is destroyed half a second after the scene starts, so it covers only the
        // opening moments.
        Destroy(blackmask, 0.5f);
        FreashCtrl();
    }

    public void OpenPause()
    {
        pause.SetActive(true);
        UITween.ShowTween("Pause");
    }

    public void ClosePause()
    {
        // The stored control type is read again on resume, so any change to "CtrlType" made while
        // paused is applied.
        FreashCtrl();
        UITween.HideTween("Pause");
        // Deactivation waits one second so the hide tween can play out; switching the panel off at
        // once would cut the animation short.
        DOVirtual.DelayedCall(1f, ()=> {
            pause.SetActive(false);
        });
    }

    public void OpenFail()
    {
        
        // Only the first call opens the panel; later calls do nothing because the flag stays true.
        if (!isShowFail)
        {
            fail.SetActive(true);
            UITween.ShowTween("Fail");
            isShowFail = true;
        }

    }

    public void FreashCtrl()
    {
        for (int i=0;i<ctrls.Length;i++)
        {
            ctrls[i].SetActive(false);
        }
        // The stored index, which defaults to 0, picks the one layout left active; a stored 2
        // needs at least three entries in ctrls, otherwise indexing throws.
        ctrls[PlayerPrefs.GetInt("CtrlType", 0)].SetActive(true);
    }


    public void OpenWin()
    {
        
        win.SetActive(true);
        UITween.ShowTween("win");

    }

    public void SetWinInfo(int starB,int timeB,string starsinfoB,string timeinfoB)
    {
        // Concatenating with string.Empty turns each number into text; the total is their sum, so
        // 3 and 5 display "8".
        starBonue.text = string.Empty+starB;
        timeBonus.text = string.Empty + timeB;
        totalBonus.text = string.Empty + (starB+timeB);
        starInfo.text = starsinfoB;
        timeInfo.text = timeinfoB;
    }

    void Update()
    {

        FreashTime();
    }

    public void ShowInfo(string info)
    {
        infoText.text = info;
        UITween.ShowTween("ShowInfo");
    }

    public void FreashGoodData(string info)
    {
        
        goodText.text =info;
        
    }

    void FreashTime()
    {
        gameTimeText.text = CarParkGameRule.GetTimeStr(gameRule.time);
    }

    public void ToggleSkipButton(bool flag)
    {
        // Either reference may be left unassigned and is then skipped; passing true shows the skip
        // button and hides the controls, and false does the reverse.
        if (skipButton != null)
        {
            skipButton.gameObject.SetActive(flag);
        }
        if (controlRoot != null)
        {
            controlRoot.gameObject.SetActive(!flag);
        }
    }
}
