/*
 * Keeps a label showing the player's money. The value is re-read from Main's user data every half
 * second, starting almost at once. OnShop moves to the Shop scene through ChangeScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using DarkTonic.MasterAudio;
using UnityEngine.UI;
using GameSystem.GameDataSystem;
using Common;
using WelbeVel.AdManager;

public class Coins : MonoBehaviour
{
    public Text text;
    void Start()
    {

        InvokeRepeating("FreashCoins", 0.01f, 0.5f);

    }

    void FreashCoins()
    {
        text.text = string.Empty+ Main.Sington().GetUserData().money;
    }

    public void OnShop()
    {

        ChangeScene.StartChange("Shop",2f);
    }


}
