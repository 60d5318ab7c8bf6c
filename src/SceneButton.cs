/*
 * One entry in the map selection list, filled by key from GDESceneDataData. On each
 * "FreashSceneChoose" broadcast, the entry whose key matches the user's nowScene shows its
 * outline, posts "FreashInfo" and fills MapViewInfo. For a locked scene, it also moves its
 * purchase buttons to the BuyPosition1/2 objects; other entries park their buy buttons far off
 * screen. Unlocking by in-game money (OnBuy, confirmed in BuyYes), by a billing purchase
 * (BuySucceeded) or through SuccessUnlockScene marks the data unlocked. Each of these also selects
 * the scene, reloads the entry and broadcasts again.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;
using SSTools;
using ZallalinSDKConfig;
using ZallalinCode;
using Polyperfect.Common;
using GameDataEditor;

public class SceneButton : ZallalinComponent
{

    public Text sceneName;
    public Text needCoin;
    public Text needMoney;
    public Image view;
    public Image lockImage;
    public Image outLine;
    public GameObject buyButton;
    public GameObject buyButton2;

    public GameDataEditor.GDESceneDataData data;
    public Image tip;
    public GameObject watchButton;
    private void Awake()
    {
        // Subscribes by notification name; the method FreashSceneChoose below handles it.
        NotificationCenter.DefaultCenter.AddObserver(this,"FreashSceneChoose");
    }
    public void LoadData(string key)
    {
        Main.Sington().GetGameDate().TryGetCustom(key,out data);
        view.sprite = Resources.Load<Sprite>("Icon/" + data.viewImage);
        needCoin.text = "" + data.money;

        if (needMoney != null)
        {
            needMoney.text = "" + data.usd;
        }

        // Both branches keep the view white; only the lock icon and the two buy buttons depend on
        // the unlock state.
        if(data.isunlcok)
        {
            view.color = Color.white;
            lockImage.gameObject.SetActive(false);
            buyButton.SetActive(false);
            buyButton2.SetActive(false);
        }
        else
        {
            view.color = Color.white;
            lockImage.gameObject.SetActive(true);
            buyButton.SetActive(true);
            buyButton2.SetActive(true);
        }

        // The buy buttons are moved out to this entry's parent, so they can later be placed at
        // shared screen spots apart from the entry.
        buyButton.transform.parent = transform.parent;
        buyButton2.transform.parent = transform.parent;
    }
    void FreashSceneChoose()
    {
        // Hidden on every refresh and shown again only for the selected, locked, ad-unlock entry.
        watchButton.SetActive(false);
        // An entry whose data has not been loaded yet ignores the broadcast.
        if (data == null)
            return;
        if (Main.Sington().GetUserData().nowScene == data.Key)
        {
            outLine.gameObject.SetActive(true);
            NotificationCenter.DefaultCenter.PostNotification(this, "FreashInfo");
        }
        else
        {
            outLine.gameObject.SetActive(false);
            // Parking unselected entries' buttons far away leaves only the selected entry's
            // buttons at the BuyPosition spots.
            buyButton.transform.position = new Vector3(0, -100000, 0);
            buyButton2.transform.position = new Vector3(0, -100000, 0);
        }
        if (Main.Sington().GetUserData().nowScene == data.Key)
        {
            FindObjectOfType<MapViewInfo>().Show(view.sprite, data.sceneShowName.ToUpper(), !data.isunlcok,Resources.Load<Sprite>("mapname/"+data.sceneShowName));
            if (data.isunlcok)
            {
                tip.gameObject.SetActive(true);
                lockImage.gameObject.SetActive(false);
                GetComponent<UnlockAnimate>().tipShake();
                UITween.HideTween("LockMapButton");
            }
            else
            {
                // This exact usd text picks the ad path: the watch button takes BuyPosition2 in
                // place of the second buy button.
                if(data.usd== "Watch Ad To Unlock")
                {
                    buyButton2.SetActive(false);
                    watchButton.SetActive(true);
                    buyButton.transform.position = GameObject.Find("BuyPosition1").transform.position;
                    watchButton.transform.position = GameObject.Find("BuyPosition2").transform.position;

                    GetComponent<UnlockAnimate>().watchADShake();
                }
                else
                {
                    buyButton2.SetActive(true);
                    watchButton.SetActive(false);
                    buyButton.transform.position = GameObject.Find("BuyPosition1").transform.position;
                    buyButton2.transform.position= GameObject.Find("BuyPosition2").transform.position;
                }

                tip.gameObject.SetActive(false);
                lockImage.gameObject.SetActive(true);
                UITween.ShowTween("LockMapButton");
            }
        }
    }
    public void OnClick()
    {
        // The choice is stored in user data and then broadcast, so every entry, including this
        // one, refreshes its selected state.
        Main.Sington().GetUserData().nowScene = data.Key;
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashSceneChoose");
    }
    public void OnBuy()
    {
        // "BuyYes" is the name of the method to call on this object if the player confirms.
        InfoWindowsCtrl.AddInfo(gameObject, "Do you wanna unlock this MAP?", "BuyYes", false, string.Empty);
    }
    public void OnBuyByRealMoney()
    {
        Debug.Log(data.paykey);
        ZallalinSDK.Instance().BillItem(this, data.paykey);
    }

    public override void BuySucceeded()
    {
        SuccessUnlockScene( );
    }

    public void OnAdNoAvailable()
    {
        InfoWindowsCtrl.AddInfo(gameObject, ZallalinCode.WatchAdToUnlockItem.noAdsAvailable,string.Empty, true, string.Empty);
    }
    public void SuccessUnlockScene( )
    {
        data.isunlcok = true;
        Main.Sington().GetUserData().nowScene = data.Key;
        LoadData(data.Key);
        MasterAudio.PlaySound("Buy");
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashSceneChoose");
    }
    void BuyYes()
    {
        // For example, with money 500 and a price of 300, 200 is left; with 200 and a price of
        // 300, the player is offered the shop through "GoShop" instead.
        if (Main.Sington().GetUserData().money >= data.money)
        {
            Main.Sington().GetUserData().money -= data.money;
            data.isunlcok = true;
            Main.Sington().GetUserData().nowScene = data.Key;
            LoadData(data.Key);
            MasterAudio.PlaySound("Buy");
            NotificationCenter.DefaultCenter.PostNotification(this, "FreashSceneChoose");
        }
        else
        {
            InfoWindowsCtrl.AddInfo(gameObject, "Not enough cash!\nDo you wanna buy some?", "GoShop",false,string.Empty);
        }
    }
    void GoShop()
    {
        ChangeScene.StartChange("Shop", 2f);
    }
}
