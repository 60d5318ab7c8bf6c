/*
 * Covers the menu scenes: the Cover screen's first-play routing and its audio and settings
 * controls, Help navigation, mode selection, the coin counter and the shop and remove-ad buttons,
 * and a control choice carried into the level. Each test enters a scene and builds only the
 * components it needs with Make. NextScene then reports which scene a button asked for.
 * PlayerPrefs and the user data carry choices from one scene to the next.
 */
using System.Linq;
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using WelbeVel.Common;
using WelbeVel.MoreGames;
using WelbeVel.Rateme;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Assigns the music and sound toggles before the first frame, so Cover reads the saved volumes
    /// into them on start-up.
    /// </summary>
    static Cover CoverScene()
    {
        Enter("Cover");
        Cover cover = Make<Cover>();
        cover.music = Make<Toggle>("Music");
        cover.sound = Make<Toggle>("Sound");
        Host.Frame();
        return cover;
    }

    [Fact]
    public void PlayGoesToHelpOnceThenToSceneSelect()
    {
        // The first play goes to Help and saves FristTime as 1.
        CoverScene().OnPlayer();
        Assert.Equal("Help", NextScene());
        Assert.Equal(1, PlayerPrefs.GetInt("FristTime", 0));

        // After Host.Reset the saved flag remains, so the same button now goes to SceneSelect.
        Host.Reset();
        CoverScene().OnPlayer();
        Assert.Equal("SceneSelect", NextScene());
    }

    [Fact]
    public void CoverShowsSavedVolumesAndOpensClosesSettings()
    {
        // A mixer volume of 0 shows the sound toggle as off, while the music toggle is on.
        PersistentAudioSettings.MixerVolume = 0f;
        Cover cover = CoverScene();
        UITween setting = Tweened("Setting");
        Assert.False(cover.sound.isOn);
        Assert.True(cover.music.isOn);
        // The toggles write the volume as 1 when on and 0 when off.
        cover.OnSound(true);
        cover.OnMusic(false);
        Assert.Equal(1f, PersistentAudioSettings.MixerVolume);
        Assert.Equal(0f, PersistentAudioSettings.MusicVolume);

        // OnSetting toggles the settings tween on each call, and OnCloseSetting always closes it.
        // After 0.5 seconds an opened panel has reached full scale.
        cover.OnSetting();
        Assert.True(setting.isShow);
        cover.OnSetting();
        Assert.False(setting.isShow);
        cover.OnSetting();
        cover.OnCloseSetting();
        Assert.False(setting.isShow);
        cover.OnSetting();
        Host.Run(0.5f);
        Assert.True(setting.isShow);
        Assert.Equal(Vector3.one, setting.transform.localScale);

        cover.OnHelp();
        Assert.Equal("Help", NextScene());
    }

    [Fact]
    public void HelpShowsItsTweenAndLeaves()
    {
        Enter("Help");
        UITween tween = Tweened("Help");
        GameObject panel = new GameObject("Help");
        panel.SetActive(false);
        // HelpCtrl is added while its object is inactive, so activating the object runs its
        // start-up, which shows the Help tween.
        HelpCtrl help = panel.AddComponent<HelpCtrl>();
        panel.SetActive(true);
        Assert.True(tween.isShow);
        help.OnBack();
        Assert.Equal("Cover", NextScene());
        // The run lets the scene change settle before a second HelpCtrl tests the play button.
        Host.Run(1f);
        help = Make<HelpCtrl>();
        help.OnPlay();
        Assert.Equal("SceneSelect", NextScene());
    }

    [Fact]
    public void ModeButtonsSaveTheModeAndMoveTheOutline()
    {
        Enter("SceneSelect");
        ModeSelectCtrl mode = Make<ModeSelectCtrl>();
        mode.outLineTrasform = Make<RectTransform>("Outline");
        mode.classicModeButton = Make<Button>("Classic");
        mode.busModeButton = Make<Button>("Bus");
        Host.Frame();
        Assert.Same(mode.classicModeButton.transform, mode.outLineTrasform.parent);

        // Choosing bus saves busModeFlag as 1 and moves the outline under the bus button.
        mode.onModeButtonClick(mode.busModeButton);
        Assert.Equal(1, PlayerPrefs.GetInt("UserData_busModeFlag"));
        Assert.Same(mode.busModeButton.transform, mode.outLineTrasform.parent);
        // A button that is neither mode leaves busModeFlag unchanged, so it stays true.
        mode.onModeButtonClick(Make<Button>("Other"));
        Assert.True(Main.Sington().GetUserData().busModeFlag);
        mode.onModeButtonClick(mode.classicModeButton);
        Assert.Equal(0, PlayerPrefs.GetInt("UserData_busModeFlag"));
        Assert.Same(mode.classicModeButton.transform, mode.outLineTrasform.parent);
    }

    [Fact]
    public void CoinsFollowMoneyAndShopButtonsLeave()
    {
        Enter("SceneSelect");
        Coins coins = Make<Coins>();
        coins.text = Make<Text>();
        // The coin text follows money: it shows 1000 at first and 1050 within half a second of a
        // 50-coin increase.
        Host.Run(0.1f);
        Assert.Equal("1000", coins.text.text);
        Main.Sington().GetUserData().money += 50;
        Host.Run(0.5f);
        Assert.Equal("1050", coins.text.text);

        NewSDKShow sdk = Make<NewSDKShow>();
        // The shown counters are read first, so each call is checked as raising its counter by
        // exactly one.
        int games = Singleton<MoreGamesManager>.GetInstance().shown, rates = Singleton<RatemeHandler>.GetInstance().shown;
        sdk.showMoreGame();
        sdk.showRateHandle();
        Assert.Equal(games + 1, Singleton<MoreGamesManager>.GetInstance().shown);
        Assert.Equal(rates + 1, Singleton<RatemeHandler>.GetInstance().shown);

        Image image = Make<Image>("RemoveAd");
        RemoveAdButton removeAd = image.gameObject.AddComponent<RemoveAdButton>();
        Host.Frame();
        // The remove-ad button is expected to grey itself to 0.5. A press while no interstitial is
        // open creates no "changer" object.
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1f), image.color);
        removeAd.OnPointerUp(new PointerEventData());
        Host.Frame();
        Assert.True(GameObject.Find("changer") == null);

        // With an interstitial open and time scale 0, a press restores time scale to 1 and
        // requests the Shop scene.
        ZallalinSDK.Instance().isAdmobInterstitialOpen = true;
        TimeManager.scale = 0;
        removeAd.OnPointerUp(new PointerEventData());
        Assert.Equal(1f, TimeManager.scale);
        Assert.Equal("Shop", NextScene());

        Coins shop = Make<Coins>();
        shop.text = Make<Text>();
        shop.OnShop();
        Host.Frame();
        Assert.NotNull(GameObject.Find("changer"));
    }

    [Fact]
    public void ChosenControlIsSavedAndShownInTheLevel()
    {
        Enter("Garage");
        CtrlChoose choose = Make<CtrlChoose>();
        choose.yess = new[] { new GameObject("Yes1"), new GameObject("Yes2"), new GameObject("Yes3") };
        Host.Frame();
        Assert.True(choose.yess[0].activeSelf);
        // Each Choose call shows only its own tick. Choose2 saves CtrlType as 1, a zero-based
        // index.
        choose.Choose3();
        Assert.Equal(new[] { false, false, true }, choose.yess.Select(y => y.activeSelf));
        choose.Choose2();
        Assert.Equal(1, PlayerPrefs.GetInt("CtrlType"));
        Assert.Equal(new[] { false, true, false }, choose.yess.Select(y => y.activeSelf));

        Enter("ingame");
        CarParkUICtrl ui = LevelUI();
        Host.Frame();
        // The level shows only the control matching the saved CtrlType.
        Assert.Equal(new[] { false, true, false }, ui.ctrls.Select(c => c.activeSelf));
        PlayerPrefs.SetInt("CtrlType", 2);
        // Changing CtrlType to 2 and then opening and closing pause makes the level read the
        // setting again and switch to the third control.
        ui.OpenPause();
        ui.ClosePause();
        Assert.Equal(new[] { false, false, true }, ui.ctrls.Select(c => c.activeSelf));
    }
}
