/*
 * Links a SmoothFollow camera to a FollowCameraDatas list through context-menu commands: one makes
 * the camera share the data list object, the other overwrites the data with the camera's entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpecialFollowCamera : MonoBehaviour 
{
	public FollowCameraDatas datas;
	public SmoothFollow followCamera;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	[ContextMenu("CheckCameraList")]
	public void CheckCameraList()
	{
		if(followCamera == null)
			return;
		if(datas == null)
			return;
		if(followCamera.cameraList != datas.cameraList)
		{
			followCamera.cameraList = datas.cameraList;
		}
	}

	[ContextMenu("CopyDataFromCamera")]
	public void CopyDataFromCamera()
	{
		if(followCamera == null)
			return;
		if(datas == null)
			return;
		// Staging a copy first keeps the entries when both fields hold the same list, which Clear
		// would otherwise empty.
		List<SmoothFollowData> list = new List<SmoothFollowData>();
		list.AddRange(followCamera.cameraList);
		datas.cameraList.Clear();
		datas.cameraList.AddRange(list);
	}
}
