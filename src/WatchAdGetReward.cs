using UnityEngine;

/// <summary>
/// Reward panel part that holds the button waiting for the ad.
/// </summary>
public class WatchAdGetReward : MonoBehaviour
{
    public GameObject waitAdButton;
}
