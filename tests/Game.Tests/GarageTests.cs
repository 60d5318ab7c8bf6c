/*
 * Drives the garage as a player would. GarageScene enters the Garage scene, builds by hand the
 * tweens, item lists, sliders, texts and daily-bonus panel the Garage component expects, and runs
 * a frame; the tests then press its buttons and answer its info windows. They check browsing cars
 * and buying them with cash or paid bills, upgrades and their slider values, buying and applying
 * paint, wheel and board tiles, the once-a-day bonus, and a PartyBus taking its car's textures and
 * handling from the data. State passes through the Main data, PlayerPrefs and the ZallalinSDK
 * instance, which GameTest resets before each test.
 */
using System.Linq;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using ZallalinCode;
using Xunit;

public class GarageTests : GameTest
{
    /// <summary>
    /// One UI part is made per name, each starting hidden, so any Shown result that is true was set
    /// by the garage; Shown needs exactly one UITween with each name.
    /// </summary>
    static readonly string[] Tweens = { "BusModeFlag", "CarLock", "UpgradeFull", "OnlyMoney", "UpgradeScale", "PaintScale", "TypeScale", "PaintBanner", "WheelBanner", "UpgradeButtonBanner", "animoney" };

    /// <summary>
    /// Builds a list with its plane and an inactive template tile carrying the colour, button, lock
    /// and money parts an ItemBuyButton of the given type uses; the tests read the tiles the list
    /// makes from list.list.
    /// </summary>
    static ItemListCtrl ItemList(string name, ItemBuyButton.ItemType type)
    {
        ItemListCtrl list = Make<ItemListCtrl>(name);
        list.plane = Make<RectTransform>(name + "Plane");
        GameObject tile = new GameObject(name + "Tile");
        tile.SetActive(false);
        ItemBuyButton button = tile.AddComponent<ItemBuyButton>();
        button.type = type;
        button.paintColor = Make<Image>("Color", tile.transform);
        button.button = Make<Image>("Button", tile.transform);
        button.carlock = Make<Image>("Lock", tile.transform);
        button.needmoney = Make<Text>("Money", tile.transform);
        list.copyobj = tile;
        return list;
    }

    /// <summary>
    /// Order matters here. The scene is entered first so the parts below are made in it. The daily
    /// panel is made inactive and handed to the garage. Only then does a frame run, and the
    /// assertions after this call rely on it for the garage's cars and lists.
    /// </summary>
    static Garage GarageScene()
    {
        Enter("Garage");
        foreach (string name in Tweens) Tweened(name);
        Make<Text>("CarNeedRealMoneyText");
        Garage garage = Make<Garage>();
        garage.busSpace = Make<Transform>("BusSpace");
        garage.rightButton = new GameObject("Right");
        garage.leftButton = new GameObject("Left");
        garage.carNeedMoney = Make<Text>("CarMoney");
        garage.paints = ItemList("Paints", ItemBuyButton.ItemType.paint);
        garage.wheels = ItemList("Wheels", ItemBuyButton.ItemType.wheel);
        garage.borads = ItemList("Boards", ItemBuyButton.ItemType.board);
        garage.speedLevel = Make<Slider>("Speed");
        garage.speedMaxLevel = Make<Slider>("SpeedMax");
        garage.handlLevel = Make<Slider>("Handling");
        garage.handlMaxLevel = Make<Slider>("HandlingMax");
        garage.upDateNeedMoney = Make<Text>("UpgradeMoney");
        garage.fullDateNeedMoney = Make<Text>("FullMoney");
        garage.animoney = new GameObject("AniMoney");
        DailyBonusCtrl daily = Make<DailyBonusCtrl>("Daily");
        daily.garage = garage;
        daily.gameObject.SetActive(false);
        garage.daily = daily.gameObject;
        Host.Frame();
        return garage;
    }

    static bool Shown(string tweenName)
    {
        // Single throws when no UITween or more than one carries the name, so a missing or
        // duplicated tween fails the test.
        return Object.FindObjectsOfType<UITween>().Single(t => t.tweenName == tweenName).isShow;
    }

    /// <summary>
    /// Presses Yes on the first info window found and runs a frame; it throws when no window is
    /// open, so each call also checks that one was shown.
    /// </summary>
    static void AnswerYes()
    {
        Object.FindObjectOfType<InfoWindowsCtrl>().OnYes();
        Host.Frame();
    }

    static ItemBuyButton Tile(ItemListCtrl list, int index)
    {
        return list.list[index].GetComponent<ItemBuyButton>();
    }

    [Fact]
    public void GarageBrowsesBuysUpgradesAndPlays()
    {
        Garage garage = GarageScene();
        // With bus mode off only car1 and car2 are listed, and only the first car's model is
        // active.
        Assert.Equal(new[] { "car1", "car2" }, garage.cars.Select(c => c.Key));
        Assert.Equal(new[] { true, false }, garage.carShows.Select(s => s.activeSelf));
        Assert.False(garage.leftButton.activeSelf);
        Assert.True(garage.rightButton.activeSelf);
        // Slider values are fractions compared to four places: 40f / 70 is about 0.5714 and 60f /
        // 70 about 0.8571.
        Assert.Equal(40f / 70, garage.speedLevel.value, 4);
        Assert.Equal(60f / 70, garage.speedMaxLevel.value, 4);
        Assert.Equal(40f / 60, garage.handlMaxLevel.value, 4);
        Assert.True(Shown("UpgradeScale"));
        Assert.True(Shown("PaintScale"));
        Assert.False(Shown("CarLock"));

        // Two presses with two cars leave the index at 1, so moving right stops at the last car
        // instead of wrapping, and the right button is hidden there.
        garage.OnRight();
        garage.OnRight();
        Assert.Equal(1, garage.nowCar);
        Assert.False(garage.rightButton.activeSelf);
        Assert.True(Shown("CarLock"));
        Assert.Equal("3000", garage.carNeedMoney.text);
        Assert.Equal("$2.99", GameObject.Find("CarNeedRealMoneyText").GetComponent<Text>().text);
        // Without a paid bill, the real-money purchase leaves the car locked.
        garage.OnRealMoneyBuy();
        Assert.False(garage.GetNowCar().isunlcok);
        // At the starting 1000 the 3000 price can't be paid: answering Yes leaves the car locked
        // and opens a window whose text starts with Not enough cash.
        garage.BuyCar();
        AnswerYes();
        Assert.False(garage.GetNowCar().isunlcok);
        Assert.StartsWith("Not enough cash", Object.FindObjectOfType<InfoWindowsCtrl>().info.text);
        Object.FindObjectOfType<InfoWindowsCtrl>().OnNo();
        Host.Frame();
        // With 5000 the purchase goes through: 5000 - 3000 leaves 2000, and the lock tween is
        // hidden again.
        Main.Sington().GetUserData().money = 5000;
        garage.BuyCar();
        AnswerYes();
        Assert.True(garage.GetNowCar().isunlcok);
        Assert.Equal(2000, Main.Sington().GetUserData().money);
        Assert.False(Shown("CarLock"));

        garage.OnLeft();
        garage.OnLeft();
        Assert.Equal(0, garage.nowCar);
        // The full upgrade goes through a paid bill, so without payment the level stays 0.
        garage.OnFullUpdate();
        Assert.Equal(0, garage.GetNowCar().nowLevel);
        // Five confirmed upgrades raise the level from 0 to 5 and cost 1000 in all (2000 down to
        // 1000). At level 5 both upgrade tweens are hidden, and the speed slider reaches 60f / 70,
        // the value the max slider showed before.
        for (int i = 0; i < 5; i++)
        {
            garage.OnClickUpdate();
            AnswerYes();
        }
        Assert.Equal(5, garage.GetNowCar().nowLevel);
        Assert.Equal(1000, Main.Sington().GetUserData().money);
        Assert.False(Shown("UpgradeFull"));
        Assert.False(Shown("UpgradeScale"));
        Assert.Equal(60f / 70, garage.speedLevel.value, 4);

        // Play stores the shown car, car2, unlocked above, as nowcar and moves on to LevelSelect.
        garage.OnRight();
        garage.Play();
        Assert.Equal("car2", Main.Sington().GetUserData().nowcar);
        Assert.Equal("LevelSelect", NextScene());

        // After a simulated second, bus mode makes the garage list only car9 and car10 and show
        // the BusModeFlag tween; OnBack returns to SceneSelect.
        Host.Run(1f);
        Main.Sington().GetUserData().busModeFlag = true;
        garage = GarageScene();
        Assert.Equal(new[] { "car9", "car10" }, garage.cars.Select(c => c.Key));
        Assert.True(Shown("BusModeFlag"));
        garage.OnBack();
        Assert.Equal("SceneSelect", NextScene());
    }

    [Fact]
    public void PaidBillsUnlockTheCarOrTheFullUpgrade()
    {
        Garage garage = GarageScene();
        // With paid set, each bill succeeds at once: the full upgrade sets level 5, the real-money
        // buy unlocks car2, and bills records both names in call order.
        ZallalinSDK.Instance().paid = true;
        garage.OnFullUpdate();
        Assert.Equal(5, garage.GetNowCar().nowLevel);
        garage.OnRight();
        garage.OnRealMoneyBuy();
        Assert.True(garage.GetNowCar().isunlcok);
        Assert.Equal(new[] { "fullupdate_car1", "buy_car2" }, ZallalinSDK.Instance().bills);
    }

    [Fact]
    public void DailyBonusIsGivenOnceADay()
    {
        Garage garage = GarageScene();
        // The panel shows on the first visit. OnGet adds 100 to the 1000 start, and after 0.6
        // simulated seconds both the money animation and the panel are hidden.
        Assert.True(garage.daily.activeSelf);
        garage.daily.GetComponent<DailyBonusCtrl>().OnGet();
        Assert.Equal(1100, Main.Sington().GetUserData().money);
        Assert.True(garage.animoney.activeSelf);
        Host.Run(0.6f);
        Assert.False(garage.animoney.activeSelf);
        Assert.False(garage.daily.activeSelf);
        // A second claim on the same day leaves the money unchanged.
        garage.daily.GetComponent<DailyBonusCtrl>().OnGet();
        Assert.Equal(1100, Main.Sington().GetUserData().money);

        // Host.Reset keeps PlayerPrefs, which GameTest deletes separately, so after the restart
        // the claim is remembered and the panel stays hidden.
        Host.Reset();
        Assert.False(GarageScene().daily.activeSelf);
    }

    [Fact]
    public void ItemTilesApplyAndUnlock()
    {
        Garage garage = GarageScene();
        // Each list holds two tiles for car1: paint 0 is open, paint 1 is locked, and body1 is the
        // body texture on the shown bus.
        Assert.Equal(2, garage.paints.list.Count);
        Assert.Equal(2, garage.wheels.list.Count);
        Assert.Equal(2, garage.borads.list.Count);
        PartyBus bus = garage.carShows[0].GetComponent<PartyBus>();
        Assert.Equal("body1", bus.body.GetTexture("_MainTex").name);
        Assert.False(Tile(garage.paints, 0).carlock.gameObject.activeSelf);
        Assert.True(Tile(garage.paints, 1).carlock.gameObject.activeSelf);

        // Clicking a locked tile opens a dialog priced 200. Paying cash leaves 1000 - 200 = 800,
        // unlocks the paint, stores its key under car1_nowpaint and swaps the bus body texture to
        // body2.
        Tile(garage.paints, 1).OnClick();
        Host.Frame();
        WatchAdToUnlockItem dialog = Object.FindObjectOfType<WatchAdToUnlockItem>();
        Assert.Equal("200", dialog.price.text);
        dialog.OnCash();
        Host.Frame();
        Assert.True(garage.GetNowCar().paint_list[1].isunlcok);
        Assert.Equal(800, Main.Sington().GetUserData().money);
        Assert.Equal("car1_Paint2", PlayerPrefs.GetString("car1_nowpaint"));
        Assert.Equal("body2", bus.body.GetTexture("_MainTex").name);

        // An unlocked tile applies at once, with no dialog and no frame needed.
        Tile(garage.paints, 0).OnClick();
        Assert.Equal("car1_Paint1", PlayerPrefs.GetString("car1_nowpaint"));
        Assert.Equal("body1", bus.body.GetTexture("_MainTex").name);

        // Clicking the tile shows no ad by itself. With no rewarded ad ready, watching unlocks
        // nothing and leaves an info window for AnswerYes. Once rewardedAdReady is set, the same
        // steps unlock wheel 2, store car1_Wheel2 and swap the wheel texture.
        Tile(garage.wheels, 1).OnClick();
        Host.Frame();
        Assert.Equal(0, ZallalinSDK.Instance().rewardedAdsShown);
        Object.FindObjectOfType<WatchAdToUnlockItem>().OnWatchAd();
        Host.Frame();
        Assert.False(garage.GetNowCar().wheel_list[1].isunlcok);
        AnswerYes();
        ZallalinSDK.Instance().rewardedAdReady = true;
        Tile(garage.wheels, 1).OnClick();
        Host.Frame();
        Object.FindObjectOfType<WatchAdToUnlockItem>().OnWatchAd();
        Host.Frame();
        Assert.True(garage.GetNowCar().wheel_list[1].isunlcok);
        Assert.Equal("car1_Wheel2", PlayerPrefs.GetString("car1_nowwheel"));
        Assert.Equal("wheel2", bus.wheel.GetTexture("_MainTex").name);

        // With 100 in cash and the ad option off, the first Yes leaves the board locked and opens
        // another window; answering Yes to that one leads to the Shop scene.
        Main.Sington().GetUserData().money = 100;
        ItemBuyButton board = Tile(garage.borads, 1);
        board.watchAdOption = false;
        board.OnClick();
        AnswerYes();
        Assert.False(board.data.isunlcok);
        AnswerYes();
        Assert.Equal("Shop", NextScene());
    }

    [Fact]
    public void PartyBusTakesTheCarsLookAndStats()
    {
        // car9's level and paint are changed in the data before the bus is built. The object stays
        // inactive until CarName and both materials are set, and the asserts right after
        // activation show the bus has applied them.
        GDECarData car;
        Main.Sington().GetGameDate().TryGetCustom("car9", out car);
        car.nowLevel = 3;
        car.nowpaint = car.paint_list[1];
        Enter("ingame");
        GameObject go = new GameObject("Bus");
        go.SetActive(false);
        RCCCarControllerV2 controller = go.AddComponent<RCCCarControllerV2>();
        PartyBus bus = go.AddComponent<PartyBus>();
        bus.CarName = "car9";
        bus.body = new Material();
        bus.wheel = new Material();
        go.SetActive(true);
        Assert.Equal("body2", bus.body.GetTexture("_MainTex").name);
        Assert.Equal("wheel1", bus.wheel.GetTexture("_MainTex").name);
        // At level 3 the steer angle is 30 + 3 * 2 = 36 and the top speed 40 + 3 * 4 = 52.
        Assert.Equal(30 + 3 * 2, controller.steerAngle);
        Assert.Equal(40 + 3 * 4, controller.maxspeed);

        car.nowwheel = car.wheel_list[1];
        car.nowLevel = 4;
        // After the wheel and level change, posting the FreashPartyBusSurface notification brings
        // the bus to wheel2 and a steer angle of 30 + 4 * 2 = 38.
        NotificationCenter.DefaultCenter.PostNotification(controller, "FreashPartyBusSurface");
        Assert.Equal("wheel2", bus.wheel.GetTexture("_MainTex").name);
        Assert.Equal(30 + 4 * 2, controller.steerAngle);
    }
}
