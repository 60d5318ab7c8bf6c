using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a reset world and cleared PlayerPrefs, and does the host's part: it creates the objects a
// scene would hold, calls what a button, key or trigger would call, and runs frames.
public abstract class GameTest
{
    protected GameTest()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        ZallalinSDK.Reset();
        MasterAudio.StopEverything();
    }

    protected static T Make<T>(string name = null, Transform parent = null) where T : Component
    {
        GameObject go = new GameObject(name ?? typeof(T).Name);
        if (parent != null) go.transform.SetParent(parent, false);
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    protected static void Enter(string scene)
    {
        Application.LoadLevel(scene);
        Host.Frame();
    }

    // Runs frames until the scene changes, for at most ten simulated seconds.
    protected static string NextScene()
    {
        string from = Application.loadedLevelName;
        for (int i = 0; i < 500 && Application.loadedLevelName == from; i++) Host.Frame();
        return Application.loadedLevelName;
    }

    protected static BoxCollider Box(string name, Vector3 position, Vector3 size, string layer = "Ground")
    {
        BoxCollider box = Make<BoxCollider>(name);
        box.transform.position = position;
        box.size = size;
        box.gameObject.layer = LayerMask.NameToLayer(layer);
        return box;
    }

    // A UI part the named tween shows and hides, starting hidden.
    protected static UITween Tweened(string tweenName, bool active = true)
    {
        UITween tween = Make<UITween>(tweenName);
        tween.tweenName = tweenName;
        tween.SetHide();
        tween.gameObject.SetActive(active);
        return tween;
    }

    // The in-level panels and texts, with the level's rule, as the ingame scene holds them.
    protected static CarParkUICtrl LevelUI()
    {
        CarParkUICtrl ui = Make<CarParkUICtrl>("UI");
        ui.gameRule = Make<CarParkGameRule>("Rule");
        ui.gameRule.uiCtrl = ui;
        ui.gameTimeText = Make<Text>("Time");
        ui.goodText = Make<Text>("Goods");
        ui.infoText = Make<Text>("Info");
        ui.starBonue = Make<Text>("StarBonus");
        ui.timeBonus = Make<Text>("TimeBonus");
        ui.totalBonus = Make<Text>("TotalBonus");
        ui.starInfo = Make<Text>("StarInfo");
        ui.timeInfo = Make<Text>("TimeInfo");
        ui.pause = Tweened("Pause", false).gameObject;
        ui.win = Tweened("win", false).gameObject;
        ui.fail = Tweened("Fail", false).gameObject;
        Tweened("ShowInfo");
        ui.blackmask = new GameObject("BlackMask");
        ui.skipButton = Make<Button>("Skip");
        ui.controlRoot = new GameObject("Controls");
        ui.ctrls = new[] { new GameObject("Wheel"), new GameObject("Arrows"), new GameObject("Tilt") };
        foreach (GameObject ctrl in ui.ctrls) ctrl.transform.SetParent(ui.controlRoot.transform, false);
        return ui;
    }
}
