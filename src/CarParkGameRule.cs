using UnityEngine;
using GameDataEditor;

/// <summary>
/// Rule of a parking level: counts the level's Time down, wins once on MissionComplete, fails on OutSide or when
/// the time runs out, and shows the goods count on GoodChange.
/// </summary>
public class CarParkGameRule : MonoBehaviour
{
    public static CarParkGameRule single;
    public CarParkUICtrl uiCtrl;
    public GameObject userCar;
    public float time;
    public bool comeEnd;
    public bool iscommplete;
    private GDELevelDataData level;

    void Awake()
    {
        single = this;
        level = Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel);
        time = level.Time;
    }

    void Start()
    {
        NotificationCenter.DefaultCenter.AddObserver(this, "MissionComplete");
        NotificationCenter.DefaultCenter.AddObserver(this, "OutSide");
        NotificationCenter.DefaultCenter.AddObserver(this, "GoodChange");
    }

    void Update()
    {
        if (iscommplete || time <= 0)
            return;
        time -= Time.deltaTime;
        if (time <= 0)
        {
            time = 0;
            uiCtrl.OpenFail();
        }
    }

    void MissionComplete()
    {
        if (iscommplete || time <= 0)
            return;
        iscommplete = true;
        // A third of the time or more left gives 2 stars, two thirds 3 stars.
        int stars = time >= level.Time * 2 / 3 ? 3 : time >= level.Time / 3 ? 2 : 1;
        if (stars > level.nowStars)
            level.nowStars = stars;
        GDELevelDataData next = Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel + 1);
        if (next != null)
            next.isunlcok = true;
        int starBonus = stars * 100;
        int timeBonus = (int)time;
        uiCtrl.SetWinInfo(starBonus, timeBonus, stars + " x 100", timeBonus + " x 1");
        Main.Sington().GetUserData().money += starBonus + timeBonus;
        uiCtrl.OpenWin();
    }

    void OutSide()
    {
        if (!iscommplete)
            uiCtrl.OpenFail();
    }

    void GoodChange(NotificationCenter.Notification note)
    {
        uiCtrl.FreashGoodData(string.Empty + ((GoodTriger)note.sender).totleGoods);
    }

    public static string GetTimeStr(float time)
    {
        int seconds = (int)time;
        return seconds / 60 + ":" + (seconds % 60).ToString("00");
    }
}
