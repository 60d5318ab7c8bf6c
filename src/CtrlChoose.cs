/*
 * Lets the player pick one of three control schemes. Each Choose method stores index 0, 1 or 2
 * under "CtrlType" in PlayerPrefs and then shows only the matching marker in yess. CarParkUICtrl
 * reads the same key to choose its active layout.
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

public class CtrlChoose : MonoBehaviour {

    public GameObject[] yess;
    public int nowChoose;

    void Start()
    {
        nowChoose = PlayerPrefs.GetInt("CtrlType",0);
        Freash();
    }

    void Freash()
    {
        for (int i=0;i< yess.Length; i++)
        {
            yess[i].SetActive(false);
        }
        // yess needs an entry for every stored index, so at least three entries are needed for
        // Choose3.
        yess[nowChoose].SetActive(true);
    }
	public void Choose1()
    {
        nowChoose = 0;
        PlayerPrefs.SetInt("CtrlType", nowChoose);
        Freash();
    }
    public void Choose2()
    {
        nowChoose = 1;
        PlayerPrefs.SetInt("CtrlType", nowChoose);
        Freash();
    }
    public void Choose3()
    {
        nowChoose = 2;
        PlayerPrefs.SetInt("CtrlType", nowChoose);
        Freash();
    }


}
