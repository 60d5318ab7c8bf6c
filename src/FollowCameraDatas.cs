/*
 * Holds follow-camera settings that SpecialFollowCamera shares and copies.
 */
using UnityEngine;
using System.Collections.Generic;

public class FollowCameraDatas : MonoBehaviour
{
	public List<SmoothFollowData> cameraList = new List<SmoothFollowData>();
}
