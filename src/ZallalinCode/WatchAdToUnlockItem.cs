using UnityEngine;
using UnityEngine.UI;

namespace ZallalinCode
{
    /// <summary>
    /// Unlock dialog made from its prefab: the cash button sends cashMethod to the target; the ad button plays a
    /// rewarded ad and sends adMethod once it was watched, or tells that no ad is ready.
    /// </summary>
    public class WatchAdToUnlockItem : MonoBehaviour
    {
        public static string noAdsAvailable = "No ads available right now.\nPlease try again later.";
        public Text info;
        public Text price;
        public GameObject cashButton;
        public GameObject target;
        public string cashMethod;
        public string adMethod;

        public static void AddInfo(GameObject target, string message, string price, string cashMethod, string adMethod, bool adOnly = false)
        {
            WatchAdToUnlockItem window = ((GameObject)Instantiate(Resources.Load("WatchAdToUnlockItem"))).GetComponent<WatchAdToUnlockItem>();
            window.target = target;
            window.info.text = message;
            window.price.text = price;
            window.cashMethod = cashMethod;
            window.adMethod = adMethod;
            window.cashButton.SetActive(!adOnly);
        }

        public void OnCash()
        {
            Destroy(gameObject);
            target.SendMessage(cashMethod);
        }

        public void OnWatchAd()
        {
            Destroy(gameObject);
            if (ZallalinSDK.Instance().IsRewardUnityVideoAdReady())
                ZallalinSDK.Instance().ShowRewardUnityVideoAd(() => target.SendMessage(adMethod));
            else
                InfoWindowsCtrl.AddInfo(target, noAdsAvailable, string.Empty, true, string.Empty);
        }
    }
}
