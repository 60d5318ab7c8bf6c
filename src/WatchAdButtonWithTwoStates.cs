using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Watch-ad button: a click plays a rewarded ad and raises OnReward once it was watched, or onNoAvailable when no
/// ad is ready.
/// </summary>
public class WatchAdButtonWithTwoStates : MonoBehaviour
{
    public UnityEvent onNoAvailable = new UnityEvent();
    public UnityEvent OnReward = new UnityEvent();

    public void OnClick()
    {
        if (ZallalinSDK.Instance().IsRewardUnityVideoAdReady())
            ZallalinSDK.Instance().ShowRewardUnityVideoAd(OnReward.Invoke);
        else
            onNoAvailable.Invoke();
    }
}
