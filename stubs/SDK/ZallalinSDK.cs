// Stand-in for the ad, billing and cross-promotion SDKs (ZallalinSDK, WelbeVel). There is no store or ad network
// here: billing answers unpaid and no rewarded ad is ready, unless a test's own call sets `paid` or
// `rewardedAdReady`; bills and shows are recorded, nothing else happens.
using System;
using System.Collections.Generic;
using UnityEngine;

public class ZallalinSDK
{
    static ZallalinSDK instance;
    public static ZallalinSDK Instance() { return instance ?? (instance = new ZallalinSDK()); }
    public static void Reset() { instance = null; }

    public bool isAdmobInterstitialOpen;
    public bool paid;
    public bool rewardedAdReady;
    public readonly List<string> bills = new List<string>();
    public int rewardedAdsShown;

    public void BillItem(ZallalinComponent buyer, string productKey)
    {
        bills.Add(productKey);
        if (paid) buyer.BuySucceeded();
    }
    public bool IsRewardUnityVideoAdReady() { return rewardedAdReady; }
    // Plays a rewarded ad and calls back when it was watched; with none ready nothing is shown.
    public void ShowRewardUnityVideoAd(Action onRewarded)
    {
        if (!rewardedAdReady) return;
        rewardedAdsShown++;
        onRewarded();
    }
}

public class ZallalinComponent : MonoBehaviour
{
    public virtual void BuySucceeded() { }
}

namespace WelbeVel.Common
{
    public class Singleton<T> where T : new()
    {
        static T instance;
        public static T GetInstance() { return instance == null ? instance = new T() : instance; }
    }
}

namespace WelbeVel.MoreGames
{
    public class MoreGamesManager
    {
        public int shown;
        public void Show() { shown++; }
    }
}

namespace WelbeVel.Rateme
{
    public class RatemeHandler
    {
        public int shown;
        public void ShowGamePage() { shown++; }
    }
}
