using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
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
        CoverScene().OnPlayer();
        Assert.Equal("Help", NextScene());
        Assert.Equal(1, PlayerPrefs.GetInt("FristTime", 0));

        Host.Reset();
        CoverScene().OnPlayer();
        Assert.Equal("SceneSelect", NextScene());
    }
}
