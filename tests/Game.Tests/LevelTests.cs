/*
 * Exercises the in-game parking level through its UI controller, game rule, triggers, mission-node
 * tree, guide arrow, ad-based level skip and coin rewards. Time is advanced with Host.Run and
 * Host.Frame, and the tests then check what is visible. The helpers Level, Player and LevelData
 * enter the "ingame" scene, build a collider tagged "Player", and read one level record from the
 * saved game data. Several tests re-enter the level partway through to check a second case against
 * state the first one left behind, such as stars, money or unlocked levels. The expected numbers
 * follow from a 90-second countdown and a starting balance of 1000 coins, as the assertions below
 * show.
 */
using System.Linq;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// Enters the scene, fetches the UI controller and runs one frame, so the controller's start-up
    /// code has run before a test reads any of its fields.
    /// </summary>
    static CarParkUICtrl Level()
    {
        Enter("ingame");
        CarParkUICtrl ui = LevelUI();
        Host.Frame();
        return ui;
    }

    /// <summary>
    /// Builds the car's collider with the "Player" tag, which the trigger tests depend on when they
    /// tell the car apart from other objects.
    /// </summary>
    static Collider Player()
    {
        BoxCollider car = Make<BoxCollider>("Car");
        car.tag = "Player";
        return car;
    }

    /// <summary>
    /// The bool from TryGetCustom is discarded, so a missing key is not reported here; callers pass
    /// only keys the assertions expect to be present.
    /// </summary>
    static GDELevelDataData LevelData(string key)
    {
        GDELevelDataData data;
        Main.Sington().GetGameDate().TryGetCustom(key, out data);
        return data;
    }

    [Fact]
    public void LevelPanelsAndTexts()
    {
        CarParkUICtrl ui = Level();
        // The countdown starts at 90 seconds, so half a second later the text reads "1:29".
        // GetTimeStr(5.5f) gives "0:05", which shows that seconds are truncated rather than
        // rounded.
        Host.Run(0.5f);
        Assert.Equal("1:29", ui.gameTimeText.text);
        Assert.Equal("0:05", CarParkGameRule.GetTimeStr(5.5f));
        ui.OpenPause();
        Assert.True(ui.pause.activeSelf);
        ui.ClosePause();
        // The check comes 1.1 seconds after ClosePause, so the pause panel is given time to hide.
        Host.Run(1.1f);
        Assert.False(ui.pause.activeSelf);
        // SetWinInfo writes the star bonus and the time bonus along with their sum: 300 + 120 =
        // 420.
        ui.SetWinInfo(300, 120, "3 x 100", "120 x 1");
        Assert.Equal(new[] { "300", "120", "420" }, new[] { ui.starBonue.text, ui.timeBonus.text, ui.totalBonus.text });
        ui.OpenWin();
        Assert.True(ui.win.activeSelf);
        ui.OpenFail();
        ui.fail.SetActive(false);
        // The second OpenFail call leaves the fail panel hidden, so repeated requests do not
        // reopen it.
        ui.OpenFail();
        Assert.False(ui.fail.activeSelf);
        ui.ShowInfo("Park here");
        ui.FreashGoodData("3");
        Assert.Equal("Park here", ui.infoText.text);
        Assert.Equal("3", ui.goodText.text);
        // ToggleSkipButton swaps visibility between the skip button and the driving controls: one
        // is shown and the other is hidden.
        ui.ToggleSkipButton(true);
        Assert.True(ui.skipButton.gameObject.activeSelf);
        Assert.False(ui.controlRoot.activeSelf);
        ui.ToggleSkipButton(false);
        Assert.False(ui.skipButton.gameObject.activeSelf);
        Assert.True(ui.controlRoot.activeSelf);
        Assert.True(ui.blackmask == null);
    }

    [Fact]
    public void MissionCompleteWinsOnceWithStarsAndBonuses()
    {
        CarParkUICtrl ui = Level();
        // Ten seconds into a 90-second countdown the clock reads about 80.
        Host.Run(10f);
        Assert.InRange(ui.gameRule.time, 79.9f, 80.1f);
        // OnTriggerEnter is sent directly, with the Player collider, to simulate the car reaching
        // the end zone.
        Make<EndTriger>().SendMessage("OnTriggerEnter", Player());
        Assert.True(ui.gameRule.iscommplete);
        Assert.True(ui.win.activeSelf);
        // The total of 379 is three stars at 100 each plus 79 for the time left. Money rises from
        // 1000 to 1379.
        Assert.Equal("379", ui.totalBonus.text);
        Assert.Equal(1379, Main.Sington().GetUserData().money);
        // A second MissionComplete notification must not pay out again, so the money stays at
        // 1379.
        NotificationCenter.DefaultCenter.PostNotification(ui, "MissionComplete");
        Assert.Equal(1379, Main.Sington().GetUserData().money);
        // Completing level1 unlocks level2 and stores three stars for level1.
        Assert.True(LevelData("level2").isunlcok);
        Assert.Equal(3, LevelData("level1").nowStars);

        ui = Level();
        // After 70 seconds only one star is earned ("1 x 100"), yet level1 keeps its stored three
        // stars, so a worse result does not overwrite a better one.
        Host.Run(70f);
        NotificationCenter.DefaultCenter.PostNotification(ui, "MissionComplete");
        Assert.Equal("1 x 100", ui.starInfo.text);
        Assert.Equal(3, LevelData("level1").nowStars);
    }

    [Fact]
    public void OutSideOrTimeOutFailsAndGoodsAreCounted()
    {
        CarParkUICtrl ui = Level();
        // A collider without the "Player" tag is ignored by the out-of-bounds trigger. The Player
        // collider opens the fail panel.
        Make<OutSideTriger>().SendMessage("OnTriggerEnter", Make<BoxCollider>("Other"));
        Assert.False(ui.fail.activeSelf);
        Make<OutSideTriger>().SendMessage("OnTriggerEnter", Player());
        Assert.True(ui.fail.activeSelf);

        ui = Level();
        // Running 91 seconds passes the 90-second limit, so the level fails and is not marked
        // complete.
        Host.Run(91f);
        Assert.True(ui.fail.activeSelf);
        Assert.False(ui.gameRule.iscommplete);

        ui = Level();
        GoodTriger goods = Make<GoodTriger>();
        BoxCollider cow = Make<BoxCollider>("Cow");
        cow.tag = "good";
        // Only colliders tagged "good" are counted; the untagged stone leaves the count at 1.
        goods.SendMessage("OnTriggerEnter", cow);
        goods.SendMessage("OnTriggerEnter", Make<BoxCollider>("Stone"));
        Assert.Equal("1", ui.goodText.text);
    }

    /// <summary>
    /// Creates a mission node under the given parent and sets its nodeName to the object name.
    /// Nodes rename their objects to "nodeName--state", and the assertions read those names.
    /// </summary>
    static T Node<T>(string name, Transform parent) where T : MissionNode
    {
        T node = Make<T>(name, parent);
        node.nodeName = name;
        return node;
    }

    [Fact]
    public void MissionNodesStartAndJumpThroughTheTree()
    {
        Enter("ingame");
        MissionArrow arrow = Make<MissionArrow>();
        MissionNode root = Node<MissionNode>("Root", Make<Transform>("Mission"));
        root.isParent = true;
        MissionNode a = Node<MissionNode>("A", root.transform), b = Node<MissionNode>("B", root.transform), c = Node<MissionNode>("C", root.transform);
        b.missionArrowTarget = Make<Transform>("Target");
        Host.Frame();
        // Starting a sequential parent runs only its first child. B stays inactive until A
        // completes.
        root.MissionStart();
        Assert.Equal("A--Running...", a.name);
        Assert.False(b.isActive);
        // Completing A marks it done and activates B. B's missionArrowTarget is handed to the
        // arrow as its lookTarget.
        a.MissionComplete();
        Assert.Equal("A--Done", a.name);
        Assert.True(b.isActive);
        Assert.Same(b.missionArrowTarget, arrow.lookTarget);
        // With JumpType.BACK, completing B returns to the previous sibling, A, and clears the
        // arrow's target.
        b.jumpType = MissionNode.JumpType.BACK;
        b.MissionComplete();
        Assert.True(a.isActive);
        Assert.Null(arrow.lookTarget);
        // With JUMP and JumpTo = 2, completion goes to the sibling at index 2, which is C, since A
        // is index 0. Because isCompleteParent is set, Root is also marked done, and B stays
        // inactive.
        a.jumpType = MissionNode.JumpType.JUMP;
        a.JumpTo = 2;
        a.isCompleteParent = true;
        a.MissionComplete();
        Assert.Equal("Root--Done", root.name);
        Assert.True(c.isActive);
        Assert.False(b.isActive);

        // With isParallel set, restarting Root activates every child at once. C has
        // isAutoComplete, so it finishes immediately and is renamed "C--Done".
        root.isParallel = true;
        c.isAutoComplete = true;
        root.MissionStart();
        Assert.True(a.isActive && b.isActive);
        Assert.Equal("C--Done", c.name);
    }

    [Fact]
    public void GuideCarPositionAndSuccessNodes()
    {
        CarParkUICtrl ui = Level();
        ui.gameRule.userCar = new GameObject("UserCar");
        GameObject view = new GameObject("View");
        view.AddComponent<MiniMapPoint>();
        view.AddComponent<Renderer>().sharedMaterial = new Material();
        GameObject holder = new GameObject("Steps");
        // The holder stays inactive until every node is configured, so the nodes see their
        // finished setup when it is activated.
        holder.SetActive(false);
        MissionNode steps = holder.AddComponent<MissionNode>();
        steps.nodeName = "Steps";
        steps.isParent = true;
        SetCarPositionNode place = Node<SetCarPositionNode>("Place", holder.transform);
        place.view = new GameObject("PlaceView");
        place.transform.position = new Vector3(5, 1, 7);
        place.transform.eulerAngles = new Vector3(0, 90, 0);
        GuidePointNode guide = Node<GuidePointNode>("Guide", holder.transform);
        guide.view = view;
        // isOther is expected to paint the guide view red, both on its minimap point and on its
        // renderer material.
        guide.isOther = true;
        SuccessNode success = Node<SuccessNode>("Success", holder.transform);
        success.delayTime = 1f;
        holder.SetActive(true);
        Assert.Equal(Color.red, view.GetComponent<MiniMapPoint>().uiColor);
        Assert.Equal(Color.red, view.GetComponent<Renderer>().material.color);

        // After 0.2 seconds the place node has moved the car. The car takes the node's x and z,
        // gets 3 added to y (1 becomes 4), and copies the 90-degree yaw.
        Host.Run(0.2f);
        Assert.Equal(new Vector3(5, 4, 7), ui.gameRule.userCar.transform.position);
        Assert.Equal(90f, ui.gameRule.userCar.transform.eulerAngles.y, 3);
        Assert.True(guide.isActive);
        Assert.True(view.activeSelf);
        // A collider named "Wheel" leaves the guide point active. Only "ParkCube" completes it,
        // hides its view and starts the success node.
        guide.SendMessage("OnTriggerEnter", Make<BoxCollider>("Wheel"));
        Assert.True(guide.isActive);
        guide.SendMessage("OnTriggerEnter", Make<BoxCollider>("ParkCube"));
        Assert.False(view.activeSelf);
        Assert.True(success.isActive);
        // The success node has a 1-second delay: the level is not complete at 0.9 s but is by 1.1
        // s.
        Host.Run(0.9f);
        Assert.False(ui.gameRule.iscommplete);
        Host.Run(0.2f);
        Assert.True(ui.gameRule.iscommplete);
    }

    [Fact]
    public void NodeSettingsCarryOver()
    {
        Enter("ingame");
        GuidePointNode from = Make<GuidePointNode>("From"), to = Make<GuidePointNode>("To");
        from.jumpType = MissionNode.JumpType.JUMP;
        from.JumpTo = 3;
        from.isOther = from.isAutoComplete = true;
        // GetExData captures the node's settings, including nodeName, into exData. SetExData
        // copies them onto another node, so "To" ends up with the nodeName "From".
        from.GetExData();
        to.SetExData(from.exData);
        Assert.Equal(MissionNode.JumpType.JUMP, to.jumpType);
        Assert.Equal(3, to.JumpTo);
        Assert.True(to.isOther && to.isAutoComplete);
        Assert.Equal("From", to.nodeName);
    }

    [Fact]
    public void ArrowFollowsAndHides()
    {
        Enter("ingame");
        MissionArrow arrow = Make<MissionArrow>();
        arrow.target = Make<Transform>("Car");
        arrow.target.position = new Vector3(1, 0, 0);
        Host.Frame();
        // With no lookTarget set, the arrow hides itself by scaling to zero.
        Assert.Equal(Vector3.zero, arrow.transform.localScale);
        arrow.lookTarget = Make<Transform>("Goal");
        // The car is at x = 1, so the goal distances are 50, 5, 199 and 199. At 50 the arrow
        // shows. At 5 it hides as too close. At 199 it hides unless alwayShowInFarState is set.
        foreach (var (x, far, shown) in new[] { (51f, false, true), (6f, false, false), (200f, false, false), (200f, true, true) })
        {
            arrow.lookTarget.position = new Vector3(x, 0, 0);
            arrow.alwayShowInFarState = far;
            Host.Frame();
            Assert.Equal(shown ? Vector3.one : Vector3.zero, arrow.transform.localScale);
        }
        // The arrow sits on the car and points along +x toward the goal, which is a yaw of 90.
        Assert.Equal(arrow.target.position, arrow.transform.position);
        Assert.Equal(90f, arrow.transform.eulerAngles.y, 3);
        arrow.show = false;
        Host.Frame();
        Assert.Equal(Vector3.zero, arrow.transform.localScale);
        arrow.show = true;
        // Either show = false or an inactive lookTarget hides the arrow.
        arrow.lookTarget.gameObject.SetActive(false);
        Host.Frame();
        Assert.Equal(Vector3.zero, arrow.transform.localScale);
    }

    /// <summary>
    /// Builds the skip control with its button as a child and runs one frame, so the control has
    /// set the button's visibility before the test reads it.
    /// </summary>
    static WatchAdButtonWithTwoStates SkipButton()
    {
        Enter("ingame");
        WatchAdToSkipLevelControl control = Make<WatchAdToSkipLevelControl>();
        WatchAdButtonWithTwoStates button = Make<WatchAdButtonWithTwoStates>("Skip", control.transform);
        Host.Frame();
        return button;
    }

    [Fact]
    public void SkipLevelByAdUnlocksTheNextLevelOnce()
    {
        WatchAdButtonWithTwoStates button = SkipButton();
        Assert.True(button.gameObject.activeSelf);
        // With no rewarded ad ready, a click shows the no-ads message in the info window.
        button.OnClick();
        Assert.Equal(WatchAdToUnlockItemText(), Object.FindObjectOfType<InfoWindowsCtrl>().info.text);
        ZallalinSDK.Instance().rewardedAdReady = true;
        MasterAudio.PlaySound("Engine");
        // With an ad ready, two clicks advance the level only once. nowlevel becomes 2, level2 is
        // unlocked, any playing sound is stopped, and the Loading scene is requested with "ingame"
        // as the scene it loads.
        button.OnClick();
        button.OnClick();
        Assert.Equal(2, Main.Sington().GetUserData().nowlevel);
        Assert.True(LevelData("level2").isunlcok);
        Assert.Empty(MasterAudio.playing);
        Assert.Equal("Loading", NextScene());
        Assert.Equal("ingame", Loading.loadName);

        // The run lets the scene change settle. The button is then rebuilt for nowlevel 1 and
        // nowlevel 6, and both times it is expected to be hidden.
        Host.Run(1f);
        Main.Sington().GetUserData().nowlevel = 1;
        Assert.False(SkipButton().gameObject.activeSelf);
        Main.Sington().GetUserData().nowlevel = 6;
        Assert.False(SkipButton().gameObject.activeSelf);
    }

    /// <summary>
    /// Returns the same constant the button shows, so the assertion compares against exactly that
    /// text.
    /// </summary>
    static string WatchAdToUnlockItemText() { return ZallalinCode.WatchAdToUnlockItem.noAdsAvailable; }

    [Fact]
    public void RewardsAddCoinsAndCountUp()
    {
        Enter("ingame");
        TimeManager.GetInstance();
        Host.Frame();
        RewardResponses reward = Make<RewardResponses>();
        // CoinReward adds its amount straight to money: 1000 + 30 = 1030.
        reward.CoinReward(30);
        Assert.Equal(1030, Main.Sington().GetUserData().money);
        WatchAdGetReward panel = reward.gameObject.AddComponent<WatchAdGetReward>();
        panel.waitAdButton = new GameObject("Wait");
        reward.MoneyImage = Tweened("MoneyImage").gameObject;
        reward.TargetText = Make<Text>("Target");
        reward.TargetText.text = "100";
        reward.FlyText = Make<Text>("Fly");
        reward.DesiredMoney = Make<Text>("Desired");
        reward.DesiredMoney.text = "50";
        // Game time is frozen here so the test can check that the count-up still advances with
        // time scale 0.
        TimeManager.scale = 0;
        Host.Frame();
        // Money rises by the 50 shown in DesiredMoney, from 1030 to 1080. The wait-for-ad button
        // is hidden and the fly text reads "+100".
        reward.CoinRewardWithAnim();
        Assert.Equal(1080, Main.Sington().GetUserData().money);
        Assert.False(panel.waitAdButton.activeSelf);
        Assert.Equal("+100", reward.FlyText.text);
        // TargetText counts from 100 toward 150. It is between 120 and 130 after half a second and
        // reaches 150 after about 1.1 seconds. After that the money image and the reward panel are
        // hidden.
        Host.Run(0.5f);
        Assert.InRange(int.Parse(reward.TargetText.text), 120, 130);
        Assert.False(reward.MoneyImage.activeSelf);
        Host.Run(0.6f);
        Assert.Equal("150", reward.TargetText.text);
        Assert.False(reward.gameObject.activeSelf);
        Host.Frame();
        // After one more frame, Time.timeScale follows the manager's scale of 0.
        Assert.Equal(0f, Time.timeScale);
    }
}
