/*
 * The final mission step: delayTime seconds after it starts, it posts a MissionComplete
 * notification through a DOTween delayed call.
 */
using UnityEngine;
using DG.Tweening;

public class SuccessNode : MissionNode {

	public float delayTime = 0;
	public override void MissionInit ()
	{
		base.MissionInit ();
	}
	
	public override void MissionStart ()
	{
		base.MissionStart ();
		DOVirtual.DelayedCall(delayTime,()=>
		{
			NotificationCenter.DefaultCenter.PostNotification(this,"MissionComplete");
		});
	}
	
	public override void MissionComplete ()
	{
		base.MissionComplete ();
	}
}
