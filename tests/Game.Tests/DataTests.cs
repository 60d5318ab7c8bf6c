/*
 * Checks that game data changed through Main survives Host.Reset, as it would a restart, and that
 * the reset calls on the user data restore it. It then checks that Escape opens a single exit
 * dialog in the scene-select menu and none in the Loading and ingame scenes. Each test starts from
 * the reset world and cleared PlayerPrefs that GameTest sets up. All data is read through the
 * object Main.Sington returns, fetched again after each reset.
 */
using GameDataEditor;
using UnityEngine;
using WelbeVel.Common;
using WelbeVel.MoreGames;
using Xunit;

public class DataTests : GameTest
{
    /// <summary>
    /// Fetches a custom data entry by key from the game data and returns whatever TryGetCustom
    /// leaves in its out argument, whether or not the key was found.
    /// </summary>
    static T Entry<T>(string key) where T : IGDEData, new()
    {
        T data;
        Main.Sington().GetGameDate().TryGetCustom(key, out data);
        return data;
    }

    [Fact]
    public void DataLoadsSavesAcrossARestartAndResets()
    {
        Main main = Main.Sington();
        Assert.Equal(new[] { "car1", "car2", "car9", "car10" }, main.GetKeysBySchema("Car"));
        Assert.Equal(11, main.GetKeysBySchema("LevelData").Count);
        Assert.Equal(new[] { "scene1", "scene2", "scene3", "scene4" }, main.GetKeysBySchema("SceneData"));

        GDEUserDataData user = main.GetUserData();
        user.money = 250;
        user.nowScene = "scene2";
        user.nowcar = "car2";
        GDECarData car1 = Entry<GDECarData>("car1");
        car1.nowLevel = 3;
        car1.nowpaint = car1.paint_list[1];
        car1.paint_list[1].isunlcok = true;
        Entry<GDECarData>("car2").isunlcok = true;
        main.GetNowLevelData(2).isunlcok = true;
        Entry<GDESceneDataData>("scene2").isunlcok = true;
        user.busModeFlag = true;

        // Main and the user data are fetched again after the reset, so the asserts below can only
        // pass on what was stored before it.
        Host.Reset();
        main = Main.Sington();
        user = main.GetUserData();
        Assert.Equal(250, user.money);
        Assert.Equal("scene2", user.nowScene);
        Assert.Equal("car2", user.nowcar);
        Assert.True(user.busModeFlag);
        car1 = Entry<GDECarData>("car1");
        Assert.Equal(3, car1.nowLevel);
        Assert.Equal("car1_Paint2", car1.nowpaint.Key);
        Assert.True(car1.paint_list[1].isunlcok);
        Assert.True(Entry<GDECarData>("car2").isunlcok);
        Assert.True(Entry<GDESceneDataData>("scene2").isunlcok);
        Assert.Equal("level65", main.GetNowLevelData(5).Key);
        Assert.Null(main.GetNowLevelData(6));

        user.Reset_busModeFlag();
        Assert.True(main.GetNowLevelData(2).isunlcok);
        Assert.Null(main.GetNowLevelData(7));
        user.ResetAll();
        Assert.Equal(1000, main.GetUserData().money);
        Assert.Equal("scene1", main.GetUserData().nowScene);
    }

    [Fact]
    public void EscapeOpensOneExitDialogInMenusOnly()
    {
        Enter("SceneSelect");
        Main.Sington();
        // The second press must not open another dialog: exactly one ExitGame has to exist
        // afterwards.
        Host.Press(KeyCode.Escape);
        Host.Press(KeyCode.Escape);
        Assert.Single(Object.FindObjectsOfType<ExitGame>());
        ExitGame exit = Object.FindObjectOfType<ExitGame>();
        Assert.Equal("ExitGame", exit.name);
        exit.No();
        // A frame runs before the lookup, so a removal that takes effect at the frame's end is
        // counted.
        Host.Frame();
        Assert.True(GameObject.Find("ExitGame") == null);

        Host.Press(KeyCode.Escape);
        Object.FindObjectOfType<ExitGame>().Yes();
        Assert.True(Application.quitRequested);
        // The count is taken first, so the assert checks that ShowMoreGame adds exactly one
        // showing and also closes the dialog.
        int shown = Singleton<MoreGamesManager>.GetInstance().shown;
        Object.FindObjectOfType<ExitGame>().ShowMoreGame();
        Host.Frame();
        Assert.Equal(shown + 1, Singleton<MoreGamesManager>.GetInstance().shown);
        Assert.True(GameObject.Find("ExitGame") == null);

        foreach (string scene in new[] { "Loading", "ingame" })
        {
            Enter(scene);
            Host.Press(KeyCode.Escape);
            Assert.True(GameObject.Find("ExitGame") == null);
        }
    }
}
