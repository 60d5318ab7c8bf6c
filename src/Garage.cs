/*
 * Runs the garage screen where the player browses, buys, upgrades and customises vehicles. Start
 * keeps only the car records whose busModeFlag matches the user's current mode, spawns one
 * showroom model per record and selects the saved car. FreashPage redraws the arrows, model, lock
 * overlay, part lists, stat sliders, prices and hint tweens for the car at index nowCar.
 * Navigation, purchases, upgrades and part changes each alter the current GDECarData or nowCar and
 * then call FreashPage or post a notification. The cars and carShows lists are parallel, so nowCar
 * indexes both.
 */
using UnityEngine;
using System.Collections.Generic;
using NativeNotifications;
using UnityEngine.UI;
using GameDataEditor;
using ZallalinCode;


public class Garage : ZallalinComponent {

	/// <summary>
	/// Index into cars and carShows. OnLeft and OnRight keep it between 0 and cars.Count - 1, and
	/// it stays 0 when no car matches the saved choice.
	/// </summary>
	public int nowCar;
	public List<GDECarData> cars = new List<GDECarData>();
	/// <summary>
	/// Filled in the same loop and order as cars, so the model for cars[i] is carShows[i].
	/// </summary>
	public List<GameObject> carShows = new List<GameObject>();
	public Transform busSpace;
	public Transform ccamera;
    public GameObject rightButton;
    public GameObject leftButton;
    public Text carNeedMoney;
    public ItemListCtrl paints;
    public ItemListCtrl wheels;
    public ItemListCtrl borads;
    public Slider speedLevel;
    public Slider speedMaxLevel;
    public Slider handlLevel;
    public Slider handlMaxLevel;
    public Text upDateNeedMoney;
    public Text fullDateNeedMoney;
    /// <summary>
    /// Records whether the CarLock tween is currently shown, so FreashPage calls ShowTween or
    /// HideTween only when the lock state changes.
    /// </summary>
    bool isnowPageLock;
    public GameObject daily;

    public GameObject animoney;

    void Start()
    {
        bool isbus = Main.Sington().GetUserData().busModeFlag;
        if (isbus)
        {
            UITween.SetTweenTarget("BusModeFlag");
        }
        else
        {
            UITween.SetTweenHide("BusModeFlag");
        }
        // Cars whose busModeFlag differs from the user's mode are skipped, so an index into cars
        // does not match the same index in keys.
        List<string> keys = Main.Sington().GetKeysBySchema("Car");        
        for(int i = 0; i < keys.Count; i++)
        {
            GDECarData carData;
            GDEDataManager.DataDictionary.TryGetCustom(keys[i], out carData);
            if(isbus == carData.busModeFlag)
            {
                cars.Add(carData);
            }
            
        }
        for (int i = 0; i < cars.Count; i++)
        {
            // Loads the prefab from Resources at "ShowBus/" plus the record's toshow name. Passing
            // false to SetParent keeps the prefab's local position under busSpace.
            GameObject resourceAsset =  (GameObject)Instantiate(Resources.Load("ShowBus/" + cars[i].toshow));
            resourceAsset.transform.SetParent(busSpace, false);
            carShows.Add(resourceAsset);
            // Bus mode matches against nowBusCar and normal mode against nowcar. If several keys
            // match, the last one wins.
            if((isbus && cars[i].Key == Main.Sington().GetUserData().nowBusCar) || 
                (isbus==false && cars[i].Key == Main.Sington().GetUserData().nowcar))
            {
                nowCar = i;
            }

        }

        // Must run after both lists are filled, because FreashPage reads carShows[nowCar] and
        // cars[nowCar].
        FreashPage();
        this.PaintClick();
        // Each notification name matches a method of this class, and FreashPage can also be
        // triggered from elsewhere this way.
        NotificationCenter.DefaultCenter.AddObserver(this, "ChangeColor");
        NotificationCenter.DefaultCenter.AddObserver(this, "ChangeWheel");
        NotificationCenter.DefaultCenter.AddObserver(this, "ChangeBoard");
        NotificationCenter.DefaultCenter.AddObserver(this, "FreashPage");

        // The daily panel is turned on only while the bonus is uncollected. It is never turned off
        // here.
        if(!DailyBonusCtrl.IsGot())
        {
            daily.SetActive(true);
        }        
    }

    public void OnRealMoneyBuy()
    {
        // Bills the car's real-money product. A successful purchase comes back through
        // BuySucceeded.
        ZallalinSDK.Instance().BillItem(this, GetNowCar().buycarkeykey);
    }

    /// <summary>
    /// Both real-money products end here, and the car's lock flag decides which one was bought. If
    /// the car is still locked, it is unlocked. If it is already unlocked, the purchase is treated
    /// as the full upgrade.
    /// </summary>
    public override void BuySucceeded()
    {
        if(GetNowCar().isunlcok == false)
        {
            GetNowCar().isunlcok = true;
            FreashPage();
            MasterAudio.PlaySound("Buy");
        }
        else
        {
            SuccessFullUpgrade();
        }
        
    }

    public void SuccessFullUpgrade()
    {
        // Level 5 is the cap checked by FreashPage, UpgradeYes's hint and isfullUnlock.
        cars[nowCar].nowLevel = 5;
        FreashPage();
        MasterAudio.PlaySound("upgrade");
    }

    public void Play()
    {
        // The chosen key is saved in the slot for the car's own mode before moving to level
        // selection.
        if(GetNowCar().busModeFlag)
        {
            Main.Sington().GetUserData().nowBusCar = GetNowCar().Key;
        }
        else
        {
            Main.Sington().GetUserData().nowcar = GetNowCar().Key;
        }
        ChangeScene.StartChange("LevelSelect", 2.0f);
    }

    public void OnAdNoAvailable()
    {
        InfoWindowsCtrl.AddInfo(this.gameObject, WatchAdToUnlockItem.noAdsAvailable, string.Empty, true, string.Empty);
    }

    void ChangeColor(NotificationCenter.Notification note)
    {
        // The sender is assumed to be an ItemBuyButton, and its data becomes the active paint.
        // FreashPartyBusSurface tells listeners to repaint the model.
        GetNowCar().nowpaint = ((ItemBuyButton)note.sender).data;
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashPartyBusSurface");
        MasterAudio.PlaySound("Paint");
    }

    void ChangeWheel(NotificationCenter.Notification note)
    {
        GetNowCar().nowwheel = ((ItemBuyButton)note.sender).data;
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashPartyBusSurface");
        MasterAudio.PlaySound("WheelUpdate");
    }

    /// <summary>
    /// Stores no board choice and only triggers the surface refresh and a sound.
    /// </summary>
    void ChangeBoard(NotificationCenter.Notification note)
    {
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashPartyBusSurface");
        MasterAudio.PlaySound("WheelUpdate");
    }



    public GDECarData GetNowCar()
    {
        return cars[nowCar];
    }

    public void OnBack()
    {
        ChangeScene.StartChange("SceneSelect", 2.0f);
    }
    public void FreashPage()
	{
        // The left arrow is hidden on the first car and the right arrow on the last. With a single
        // car, both are hidden.
        if(nowCar == 0)
        {
            leftButton.SetActive(false);
        }
        else
        {
            leftButton.SetActive(true);
        }
        if(nowCar == cars.Count - 1)
        {
            rightButton.SetActive(false);
        }
        else
        {
            rightButton.SetActive(true);
        }

		// Every model is hidden first, so only the current car's model stays visible.
		for(int i = 0; i < carShows.Count; i++)
		{
			carShows[i].gameObject.SetActive(false);
		}
		carShows[nowCar].gameObject.SetActive(true);
        if(cars[nowCar].isunlcok == true)
        {
            if(isnowPageLock == true)
            {
               UITween.HideTween("CarLock");
               isnowPageLock = false;
            }
        }
        else
        {
            if (isnowPageLock == false)
            {
                UITween.ShowTween("CarLock");
                isnowPageLock = true;
            }
           
            // Posted on every refresh of a locked car, not only when the lock state changes.
            NotificationCenter.DefaultCenter.PostNotification(this, "ResetCamera");
        }
        paints.CreatList(cars[nowCar].paint_list);
        wheels.CreatList(cars[nowCar].wheel_list);
        borads.CreatList(cars[nowCar].borad_list);
        upDateNeedMoney.text = string.Empty + cars[nowCar].upDateMoney;
        if (cars[nowCar].nowLevel >= 5)
        {
            UITween.HideTween("UpgradeFull");
        }
        else
        {
            UITween.ShowTween("UpgradeFull");
        }
        // Each stat is base plus level times step. For example, speed 40, speedAdd 4 and level 2
        // give 48, with a maximum of 40 + 5*4 = 60.
        float nowSpeed = cars[nowCar].speed + cars[nowCar].nowLevel * cars[nowCar].speedAdd;
        float maxSpeed = cars[nowCar].speed + 5 * cars[nowCar].speedAdd;

        float nowHandl = cars[nowCar].handl + cars[nowCar].nowLevel * cars[nowCar].handlAdd;
        float maxHandl = cars[nowCar].handl + 5 * cars[nowCar].handlAdd;

        // Speed is scaled by 70 and handling by 60. Using the example above, the sliders get 48/70
        // ≈ 0.69 and 60/70 ≈ 0.86.
        speedLevel.value = nowSpeed / 70;
        speedMaxLevel.value = maxSpeed / 70;

        handlLevel.value = nowHandl / 60;
        handlMaxLevel.value = maxHandl / 60;

        carNeedMoney.text = string.Empty + cars[nowCar].money;

        // The real-money price label is found by object name on each refresh and prefixed with
        // "$".
        GameObject.Find("CarNeedRealMoneyText").GetComponent<Text>().text = "$" + GetNowCar().buycarneedrealmoney;

        if (cars[nowCar].money == 0)
        {
            UITween.ShowTween("OnlyMoney");
        }
        else
        {
            UITween.HideTween("OnlyMoney");
        }
        float mymoney = Main.Sington().GetUserData().money;
        // The upgrade hint shows only when the player can afford the next level and the car is
        // below level 5.
        if(mymoney >= cars[nowCar].upDateMoney&&cars[nowCar].nowLevel < 5)
        {
            UITween.ShowTween("UpgradeScale");
        }
        else
        {
            UITween.HideTween("UpgradeScale");
        }

        // The price of entry 1 is used as the hint threshold. A paint or wheel list with fewer
        // than two entries throws ArgumentOutOfRangeException here.
        if (mymoney >= cars[nowCar].paint_list[1].money && !isPaintFullUnlock())
        {
            UITween.ShowTween("PaintScale");
        }
        else
        {
            UITween.HideTween("PaintScale");
        }
        if (mymoney >= cars[nowCar].wheel_list[1].money && !isWheelfullUnlock())
        {
            UITween.ShowTween("TypeScale");
        }
        else
        {
            UITween.HideTween("TypeScale");
        }

    }

    /// <summary>
    /// Returns true for an empty list, because the loop finds no locked entry.
    /// </summary>
    public bool isWheelfullUnlock()
    {
        for (int i = 0; i < cars[nowCar].wheel_list.Count; i++)
        {
            if (cars[nowCar].wheel_list[i].isunlcok == false)
            {
                return false;
            }
        }
        return true;
    }

    public bool isPaintFullUnlock()
    {
        for (int i = 0; i < cars[nowCar].paint_list.Count; i++)
        {
            if (cars[nowCar].paint_list[i].isunlcok == false)
            {
                return false;
            }
        }
        return true;
    }

    public bool isBoardFullUnlock()
    {
        for (int i = 0; i < cars[nowCar].borad_list.Count; i++)
        {
            if (cars[nowCar].borad_list[i].isunlcok == false)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// True only when every paint, board and wheel is unlocked and the car has reached level 5.
    /// </summary>
    public bool isfullUnlock()
    {
        for (int i = 0; i < cars[nowCar].paint_list.Count; i++)
        {
            if(cars[nowCar].paint_list[i].isunlcok == false)
            {
                return false;
            }
        }
        for (int i = 0; i < cars[nowCar].borad_list.Count; i++)
        {
            if (cars[nowCar].borad_list[i].isunlcok == false)
            {
                return false;
            }
        }
        for (int i = 0; i < cars[nowCar].wheel_list.Count; i++)
        {
            if (cars[nowCar].wheel_list[i].isunlcok == false)
            {
                return false;
            }
        }
        if(cars[nowCar].nowLevel < 5)
        {
            return false;
        }
        return true;
    }

    public void OnFullUpdate()
    {
        Debug.Log(GetNowCar().fullUpdatekey);
        ZallalinSDK.Instance().BillItem(this, GetNowCar().fullUpdatekey);
    }

    public void OnClickUpdate()
    {
        // The callback is passed by name as a string, so renaming UpgradeYes would silently break
        // the confirmation.
        InfoWindowsCtrl.AddInfo(this.gameObject, "Do you wanna upgrade this vehicle?", "UpgradeYes");
    }

    void UpgradeYes()
    {
        // Money is checked again when the player confirms. For example, with 500 money and an
        // upgrade cost of 300, money becomes 200 and the level rises by one. This method does not
        // check the level-5 cap.
        if (Main.Sington().GetUserData().money >= cars[nowCar].upDateMoney)
        {
            Main.Sington().GetUserData().money -= cars[nowCar].upDateMoney;
            cars[nowCar].nowLevel++;
            FreashPage();
            MasterAudio.PlaySound("upgrade");
        }
        else
        {
            // When money is short, a second dialog offers the shop through the GoShop callback.
            InfoWindowsCtrl.AddInfo(this.gameObject, "Not enough cash!\nDo you want to buy some?", "GoShop");
        }
    }

    public void BuyCar()
    {
        InfoWindowsCtrl.AddInfo(this.gameObject, "Do you want buy this vehicle?", "BuyCarYes");
    }

    void BuyCarYes()
    {
        // Deducts the car's in-game price and unlocks the car. This follows the same pattern as
        // UpgradeYes.
        if (Main.Sington().GetUserData().money >= cars[nowCar].money)
        {
            Main.Sington().GetUserData().money -= cars[nowCar].money;
            cars[nowCar].isunlcok = true;
            FreashPage();
            MasterAudio.PlaySound("Buy");
        }
        else
        {
            InfoWindowsCtrl.AddInfo(this.gameObject, "Not enough cash!\nDo you want to buy some?", "GoShop");
        }
    }

    void GoShop()
    {
        ChangeScene.StartChange("Shop", 2);
    }

    public void OnLeft()
    {
        // Clamped at 0, so repeated presses on the first car only redraw the page.
        nowCar--;
        if(nowCar < 0)
        {
            nowCar = 0;
        }
        FreashPage();
    }

    public void OnRight()
    {
        nowCar++;
        // Stepping past the end is undone, so the index stays on the last car.
        if(nowCar == cars.Count)
        {
            nowCar--;
        }
        FreashPage();
    }

	public void PaintClick()
	{
		UITween.ShowTween("PaintBanner");
        UITween.HideTween("WheelBanner");
		UITween.HideTween("UpgradeButtonBanner");
    }

	public void WheelClick()
	{
		UITween.HideTween("PaintBanner");
		UITween.ShowTween("WheelBanner");
		UITween.HideTween("UpgradeButtonBanner");
	}

	/// <summary>
	/// Hides all three banners and shows none.
	/// </summary>
	public void BoardClick()
	{
		UITween.HideTween("PaintBanner");
		UITween.HideTween("WheelBanner");
		UITween.HideTween("UpgradeButtonBanner");
	}

	public void UpgradeBannerClick()
	{
		UITween.HideTween("PaintBanner");
		UITween.HideTween("WheelBanner");
		UITween.ShowTween("UpgradeButtonBanner");
    }

	void Update () {
	
	}

    /// <summary>
    /// Adds count to money at once and shows the money animation. Invoke calls hideAnimoney by name
    /// after 0.5 seconds, so a rename there would leave the animation visible.
    /// </summary>
    public void GainCount(int count)
    {
        animoney.SetActive(true);
        UITween.ShowTween("animoney");
        Main.Sington().GetUserData().money += count;
        MasterAudio.PlaySound("Buy");
        Invoke("hideAnimoney", 0.5f);
    }

    public void hideAnimoney()
    {
        UITween.HideTween("animoney");
        animoney.SetActive(false);
    }
}
