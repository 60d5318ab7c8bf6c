/*
 * A mission step that shows its park area while it runs, and completes itself once its
 * parkMissionn reference turns null, checked every frame.
 */
using UnityEngine;

public class BusMissionNode : MissionNode {
	public bool detect =false;
	public ParkArea parkArea;
	public BusParkMission parkMissionn;
	
	public override void MissionInit ()
	{
		base.MissionInit ();
		parkArea.gameObject.SetActive(false);
	}
	
	public override void MissionStart ()
	{
		base.MissionStart ();
		detect = true;
		parkArea.gameObject.SetActive(true);
	}

	public override void MissionComplete ()
	{
		detect = false;
		parkArea.gameObject.SetActive(false);
		base.MissionComplete ();
	}
		
	public void Update()
	{
		if(detect)
		{
			// Unity's null check is also true once the object has been destroyed.
			if(parkMissionn == null)
			{
				MissionComplete();
			}
		}
	}
}
