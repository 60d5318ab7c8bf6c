/*
 * Tests the map select and level select screens, which are built by hand from components. The
 * builder helpers fill in each reference a screen reads and then run one frame so the screen can
 * lay out its list. Each test then drives the screen through button clicks, info-window
 * confirmations via AnswerYes, or ad unlocks. Results are read back from the buttons and icons,
 * from Main.Sington() user data, from PlayerPrefs unlock keys and from the requested next scene,
 * so the steps within a test depend on the state left by the earlier ones.
 */
using System.Linq;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SelectTests : GameTest
{
    /// <summary>
    /// Make with a parent, so each template part sits under the template's transform rather than at
    /// the scene root.
    /// </summary>
    static T Child<T>(string name, Transform parent) where T : Component { return Make<T>(name, parent); }

    /// <summary>
    /// All references that SceneSelect, MapViewInfo and the list maker use are assigned before the
    /// single Host.Frame, so the screen's start-up code sees a fully wired scene.
    /// </summary>
    static SceneSelect SceneSelectScene()
    {
        Enter("SceneSelect");
        SceneSelect select = Make<SceneSelect>();
        select.info = Make<Text>("Info");
        MapViewInfo view = Make<MapViewInfo>();
        view.name = Make<Text>("MapName");
        view.view = Make<Image>("MapView");
        view.lockImage = Make<Image>("MapLock");
        view.mapname = Make<Image>("MapNameImage");
        new GameObject("BuyPosition1").transform.position = new Vector3(10, 0, 0);
        new GameObject("BuyPosition2").transform.position = new Vector3(20, 0, 0);
        Tweened("LockMapButton");

        GameObject template = new GameObject("SceneButton");
        // The template stays inactive. FindObjectsOfType skips inactive objects, so the key-list
        // assertions count only the buttons the list maker created, not the template itself.
        template.SetActive(false);
        SceneButton button = template.AddComponent<SceneButton>();
        Transform t = template.transform;
        button.sceneName = Child<Text>("Name", t);
        button.needCoin = Child<Text>("Coin", t);
        button.needMoney = Child<Text>("Money", t);
        button.view = Child<Image>("View", t);
        button.lockImage = Child<Image>("Lock", t);
        button.outLine = Child<Image>("OutLine", t);
        button.tip = Child<Image>("Tip", t);
        button.buyButton = new GameObject("Buy");
        button.buyButton2 = new GameObject("BuyReal");
        button.watchButton = new GameObject("Watch");
        // SetParent with worldPositionStays false keeps the three button objects at the template's
        // local origin.
        foreach (GameObject g in new[] { button.buyButton, button.buyButton2, button.watchButton }) g.transform.SetParent(t, false);
        // UnlockAnimate gets its tip and watch-ad transforms from the same template, so each
        // button made from the template carries its own animator wiring.
        UnlockAnimate shake = template.AddComponent<UnlockAnimate>();
        shake.tip = button.tip.transform;
        shake.watchAD = button.watchButton.transform;
        select.sceneCreator = Make<LevelListMaker>();
        select.sceneCreator.template = template;
        select.sceneCreator.parent = Make<RectTransform>("Content");
        // One frame lets the screen fill its button list before the caller reads it.
        Host.Frame();
        return select;
    }

    /// <summary>
    /// Single throws when no button, or more than one button, carries the key, so a missing or
    /// duplicated map entry fails here rather than later.
    /// </summary>
    static SceneButton Button(string key)
    {
        return Object.FindObjectsOfType<SceneButton>().Single(b => b.data.Key == key);
    }

    /// <summary>
    /// FindObjectOfType returns null when no info window is open, so calling this without a pending
    /// question throws. The extra frame lets the answer's effects land before the next assertion.
    /// </summary>
    static void AnswerYes()
    {
        InfoWindowsCtrl window = Object.FindObjectOfType<InfoWindowsCtrl>();
        window.OnYes();
        Host.Frame();
    }

    [Fact]
    public void MapSelectListsSelectsBuysAndGoesOn()
    {
        SceneSelect select = SceneSelectScene();
        Assert.Equal(new[] { "scene1", "scene2", "scene3" }, Object.FindObjectsOfType<SceneButton>().Select(b => b.data.Key));
        MapViewInfo view = Object.FindObjectOfType<MapViewInfo>();
        Assert.True(Button("scene1").outLine.gameObject.activeSelf);
        Assert.Equal("FARM", view.name.text);
        Assert.False(view.lockImage.enabled);
        Assert.Contains("farm", select.info.text);

        Button("scene2").OnClick();
        Assert.False(Button("scene1").outLine.gameObject.activeSelf);
        Assert.True(Button("scene2").outLine.gameObject.activeSelf);
        Assert.Equal("HARBOUR", view.name.text);
        Assert.True(view.lockImage.enabled);
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1f), view.view.color);
        Assert.True(Button("scene2").buyButton2.activeSelf);
        Assert.False(Button("scene2").watchButton.activeSelf);
        // Next on a locked map must not create the scene changer; the check looks for an object
        // named changer after a frame.
        select.OnNext();
        Host.Frame();
        Assert.True(GameObject.Find("changer") == null);
        Button("scene2").OnBuyByRealMoney();
        Assert.False(Button("scene2").data.isunlcok);

        // After the confirmed coin buy, money reads 500, the unlock is saved under the map key
        // plus _isunlcok, and the map becomes the current scene.
        Button("scene2").OnBuy();
        AnswerYes();
        Assert.Equal(500, Main.Sington().GetUserData().money);
        Assert.Equal(1, PlayerPrefs.GetInt("scene2_isunlcok"));
        Assert.Equal("scene2", Main.Sington().GetUserData().nowScene);
        Assert.False(view.lockImage.enabled);

        Button("scene3").OnClick();
        Assert.True(Button("scene3").watchButton.activeSelf);
        Assert.False(Button("scene3").buyButton2.activeSelf);
        // Confirming the buy for scene3 leaves money at 500, so that purchase does not go through.
        // A second confirmation then leads to the Shop scene.
        Button("scene3").OnBuy();
        AnswerYes();
        Assert.Equal(500, Main.Sington().GetUserData().money);
        AnswerYes();
        Assert.Equal("Shop", NextScene());
    }

    [Fact]
    public void MapSelectNextBackShakeAndBusMaps()
    {
        SceneSelect select = SceneSelectScene();
        Vector3 scale = select.nowButton.transform.localScale;
        // Sake is called again 0.1 s into the first shake. After 0.3 s more, the button's scale
        // must match the starting value, so overlapping shakes do not leave it resized.
        select.Sake();
        Host.Run(0.1f);
        Assert.NotEqual(scale, select.nowButton.transform.localScale);
        select.Sake();
        Host.Run(0.3f);
        Assert.Equal(scale, select.nowButton.transform.localScale);
        select.OnNext();
        Assert.Equal("Loading", NextScene());
        Assert.Equal("Garage", Loading.loadName);

        Host.Run(1f);
        select = SceneSelectScene();
        select.OnBack();
        Assert.Equal("Cover", NextScene());

        Host.Run(1f);
        // With busModeFlag set before the screen is built, the list holds only scene4.
        Main.Sington().GetUserData().busModeFlag = true;
        SceneSelectScene();
        Assert.Equal(new[] { "scene4" }, Object.FindObjectsOfType<SceneButton>().Select(b => b.data.Key));
    }

    /// <summary>
    /// Works like SceneSelectScene for the level list. The icon template gets a Stars container
    /// holding three star images as children.
    /// </summary>
    static LevelSelect LevelSelectScene()
    {
        Enter("LevelSelect");
        GameObject template = new GameObject("LevelIcon");
        template.SetActive(false);
        LevelIcon icon = template.AddComponent<LevelIcon>();
        icon.levelText = Child<Text>("Number", template.transform);
        icon.lockimage = Child<Image>("Lock", template.transform);
        icon.star = Child<Image>("Stars", template.transform);
        icon.stars = new[] { Child<Image>("Star1", icon.star.transform), Child<Image>("Star2", icon.star.transform), Child<Image>("Star3", icon.star.transform) };
        // Stars start disabled, so the assertions show exactly which ones the icon turns on.
        foreach (Image star in icon.stars) star.enabled = false;
        LevelSelect select = Make<LevelSelect>();
        select.maker = Make<LevelListMaker>();
        select.maker.template = template;
        select.maker.parent = Make<RectTransform>("Levels");
        Host.Frame();
        return select;
    }

    [Fact]
    public void LevelSelectShowsLocksAndStarsPlaysAndUnlocksByAd()
    {
        GDELevelDataData first;
        Main.Sington().GetGameDate().TryGetCustom("level1", out first);
        // Writing nowStars = 2 into level1's game data before the build is why icon 1 shows its
        // first two stars lit and the third off.
        first.nowStars = 2;
        LevelSelect select = LevelSelectScene();
        LevelIcon[] icons = Object.FindObjectsOfType<LevelIcon>();
        Assert.Equal(new[] { 1, 2, 3 }, icons.Select(i => i.level));
        Assert.Equal(new[] { false, true, true }, icons.Select(i => i.islock));
        Assert.Equal("1", icons[0].levelText.text);
        Assert.Equal(new[] { true, true, false }, icons[0].stars.Select(s => s.enabled));
        // The locked second icon hides its stars by scaling the container to zero.
        Assert.Equal(Vector3.zero, icons[1].star.transform.localScale);

        icons[1].OnClick();
        Host.Frame();
        // With no rewarded ad ready, clicking a locked icon opens no unlock dialog. Once the SDK
        // reports an ad ready, the same click opens the dialog with its cash button hidden.
        Assert.True(Object.FindObjectOfType<ZallalinCode.WatchAdToUnlockItem>() == null);
        ZallalinSDK.Instance().rewardedAdReady = true;
        icons[1].OnClick();
        Host.Frame();
        ZallalinCode.WatchAdToUnlockItem dialog = Object.FindObjectOfType<ZallalinCode.WatchAdToUnlockItem>();
        Assert.False(dialog.cashButton.activeSelf);
        dialog.OnWatchAd();
        Assert.False(icons[1].islock);
        Assert.Equal(1, PlayerPrefs.GetInt("level2_isunlcok"));

        // Clicking the now-unlocked level 2 stores it as nowlevel and goes through Loading to
        // ingame.
        icons[1].OnClick();
        Assert.Equal(2, Main.Sington().GetUserData().nowlevel);
        Assert.Equal("Loading", NextScene());
        Assert.Equal("ingame", Loading.loadName);

        Host.Run(1f);
        LevelSelectScene().Back();
        Assert.Equal("Loading", NextScene());
        Assert.Equal("Garage", Loading.loadName);

        Host.Run(1f);
        Main.Sington().GetUserData().busModeFlag = true;
        Main.Sington().GetUserData().nowScene = "scene4";
        LevelSelectScene();
        // In bus mode on scene4 the list includes a level 4. Its ad unlock is saved under
        // level64_isunlcok, and no key is written under level4_isunlcok.
        LevelIcon busFour = Object.FindObjectsOfType<LevelIcon>().Single(i => i.level == 4);
        busFour.OnClick();
        Host.Frame();
        Object.FindObjectOfType<ZallalinCode.WatchAdToUnlockItem>().OnWatchAd();
        Assert.Equal(1, PlayerPrefs.GetInt("level64_isunlcok"));
        Assert.False(PlayerPrefs.HasKey("level4_isunlcok"));
    }
}
