/*
 * Tests scene transitions and time control. The tests cover ChangeScene and FadeEffect fades, the
 * Loading screen's progress bar in its timed and async modes, and TimeFreezer objects working with
 * TimeManager. Several tests set Time.timeScale to 0 first, so any progress seen under Host.Run
 * must come from unscaled time. NextScene reports which scene a component asked to load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class TransitionTests : GameTest
{
    [Fact]
    public void ChangeSceneFadesOnRealTimeLoadsAtFullThenFadesOutAndGoes()
    {
        Enter("Cover");
        Time.timeScale = 0;
        ChangeScene.StartChange("Help", 2);
        ChangeScene.StartChange("Shop", 2);
        Host.Frame();
        ChangeScene changer = Object.FindObjectOfType<ChangeScene>();
        Assert.Single(Object.FindObjectsOfType<ChangeScene>());
        Assert.NotNull(changer.image);
        Host.Run(0.25f);
        Assert.InRange(changer.nowalpha, 0.4f, 0.6f);
        Assert.Equal("Help", NextScene());
        Assert.Equal("Cover", ChangeScene.lastSceneName);
        Assert.True(changer != null);
        Host.Run(0.6f);
        Assert.True(changer == null);
    }

    [Fact]
    public void FadeMessagesItsTargetAtFullBlackThenClearsForTheNextFade()
    {
        Enter("ingame");
        GoUpTriger ride = Make<GoUpTriger>();
        ride.car = Make<VehicleController>("Car").gameObject;
        Time.timeScale = 0;
        // Passing a target and a message name makes the fade send DoRide to that object. The car
        // becomes usable between 0.3 s and 0.6 s, when the fader is at full black, and the effect
        // is gone 0.6 s later.
        FadeEffect.DoFade(0.5f, ride.gameObject, "DoRide");
        Host.Run(0.3f);
        Assert.InRange(FadeEffect.single.fader.color.a, 0.5f, 0.7f);
        Assert.False(ride.car.GetComponent<VehicleController>().isCanUse);
        Host.Run(0.3f);
        Assert.True(ride.car.GetComponent<VehicleController>().isCanUse);
        Host.Run(0.6f);
        Assert.True(FadeEffect.single == null);

        // A DoFade call while a fade is running reuses the existing single instance. Once that
        // instance has ended and been destroyed, the next call creates a new one.
        FadeEffect.DoFade(0.5f);
        FadeEffect first = FadeEffect.single;
        FadeEffect.DoFade(0.5f);
        Assert.Same(first, FadeEffect.single);
        Host.Run(1.2f);
        Assert.True(first == null);
        FadeEffect.DoFade(0.5f);
        Assert.NotNull(FadeEffect.single);
    }

    [Fact]
    public void FadeChangesSceneAndBackLastSceneReturns()
    {
        Enter("Cover");
        FadeEffect.DoChangeScene("Help");
        Assert.Equal("Help", NextScene());
        Host.Run(1f);
        FadeEffect.BackLastScene();
        Assert.Equal("Cover", NextScene());
    }

    /// <summary>
    /// The sceneLoaded handler builds the Loading component only when the Loading scene loads. It
    /// keeps the object inactive until isAsync, keepTime and the bar are set, so the component
    /// starts with its settings in place. The bar is assigned inside the handler, so the returned
    /// value is set only if Loading has loaded by the time NextScene is checked.
    /// </summary>
    static Image LoadingScene(bool isAsync)
    {
        Image bar = null;
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.name != "Loading") return;
            GameObject go = new GameObject("Loading");
            go.SetActive(false);
            Loading loading = go.AddComponent<Loading>();
            loading.isAsync = isAsync;
            loading.keepTime = 2;
            bar = Make<Image>("Bar");
            loading.loading = bar.gameObject;
            go.SetActive(true);
        };
        Enter("Garage");
        Loading.LoadScene("ingame", "Loading");
        Assert.Equal("Loading", NextScene());
        return bar;
    }

    [Fact]
    public void LoadingFillsTheBarAsItsTimeRunsOutThenGoesOn()
    {
        // With keepTime 2 in timed mode, 0.5 s fills the bar to about 0.5 / 2 = 0.25, and ingame
        // is already requested.
        Image bar = LoadingScene(false);
        Host.Run(0.5f);
        Assert.InRange(bar.fillAmount, 0.23f, 0.28f);
        Assert.Equal("ingame", NextScene());
    }

    [Fact]
    public void AsyncLoadingStartsAfterASecondAndFollowsProgress()
    {
        // In async mode the bar stays empty for the first 0.9 s. By 1.1 s it shows partial
        // progress while Loading is still the loaded level and ingame has been requested.
        Image bar = LoadingScene(true);
        Host.Run(0.9f);
        Assert.Equal(0f, bar.fillAmount);
        Host.Run(0.2f);
        Assert.InRange(bar.fillAmount, 0.05f, 0.9f);
        Assert.Equal("Loading", Application.loadedLevelName);
        Assert.Equal("ingame", NextScene());
    }

    /// <summary>
    /// Built inactive so the keyword list and flags are set before the freezer is enabled. Passing
    /// always = true sets both alwaysFreeze and alwaysUnFreeze.
    /// </summary>
    static TimeFreezer Freezer(string keyword, bool always)
    {
        GameObject go = new GameObject("Freezer");
        go.SetActive(false);
        TimeFreezer freezer = go.AddComponent<TimeFreezer>();
        if (keyword != null) freezer.freezeTimeSceneKeywords.Add(keyword);
        freezer.alwaysFreeze = freezer.alwaysUnFreeze = always;
        return freezer;
    }

    [Fact]
    public void FreezersHoldTimeUntilAllLetGo()
    {
        Enter("ingame");
        TimeManager.GetInstance();
        Host.Frame();
        TimeManager.scale = 0.5f;
        // elsewhere lists only Garage. After the other two freezers let go it is still active, yet
        // time returns to 0.5, so it has no hold in the ingame scene.
        TimeFreezer byScene = Freezer("INGAME", false), always = Freezer(null, true), elsewhere = Freezer("Garage", false);
        byScene.gameObject.SetActive(true);
        always.gameObject.SetActive(true);
        elsewhere.gameObject.SetActive(true);
        Host.Frame();
        Assert.Equal(0f, Time.timeScale);
        // Deactivating one of two holding freezers keeps time at 0. Only when the last one is
        // disabled does timeScale return to TimeManager.scale, 0.5.
        byScene.gameObject.SetActive(false);
        Host.Frame();
        Assert.Equal(0f, Time.timeScale);
        always.enabled = false;
        Host.Frame();
        Assert.Equal(0.5f, Time.timeScale);
        // A freezer with alwaysUnFreeze false is enabled and then destroyed. Two frames later,
        // time is back at 0.5.
        TimeFreezer held = Freezer(null, true);
        held.alwaysUnFreeze = false;
        held.gameObject.SetActive(true);
        Host.Frame();
        Object.Destroy(held.gameObject);
        Host.Frame();
        Host.Frame();
        Assert.Equal(0.5f, Time.timeScale);

        // A second TimeManager added to the scene is removed, leaving one.
        Make<TimeManager>("Second");
        Host.Frame();
        Assert.Single(Object.FindObjectsOfType<TimeManager>());
    }
}
