using UnityEngine;

/// <summary>
/// Daily bonus panel of the garage: taking it gives amount through Garage.GainCount once a day.
/// </summary>
public class DailyBonusCtrl : MonoBehaviour
{
    public Garage garage;
    public int amount = 100;

    static string Today
    {
        get { return System.DateTime.Now.ToString("yyyy-MM-dd"); }
    }

    public static bool IsGot()
    {
        return PlayerPrefs.GetString("DailyBonusDay", "") == Today;
    }

    public void OnGet()
    {
        if (!IsGot())
        {
            PlayerPrefs.SetString("DailyBonusDay", Today);
            garage.GainCount(amount);
        }
        gameObject.SetActive(false);
    }
}
