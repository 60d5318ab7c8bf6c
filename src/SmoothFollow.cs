using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Follow camera holding its list of presets.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
    public List<SmoothFollowData> cameraList = new List<SmoothFollowData>();
}

/// <summary>
/// One follow-camera preset.
/// </summary>
[System.Serializable]
public class SmoothFollowData
{
}
