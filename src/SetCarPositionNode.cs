/*
 * A mission step that starts itself on Start, then 0.1 s later moves the CarParkGameRule user car
 * 3 units above this node with this node's rotation, and completes.
 */
using UnityEngine;

public class SetCarPositionNode : MissionNode {
	
	public GameObject view;
	
	void Start()
	{
		MissionInit();
		MissionStart();
	}	
	
	public override void MissionInit ()
	{
		view.SetActive(false);
		base.MissionInit ();
	}
	
	public override void MissionStart ()
	{
		base.MissionStart ();
		Invoke("SetCarPosition",0.1f);
	}
	
	void SetCarPosition()
	{
		// Uses the first CarParkGameRule that FindObjectOfType finds; none in the scene would
		// throw here.
		Transform car = FindObjectOfType <CarParkGameRule>().userCar.transform ;
		Vector3 p = new Vector3(this.transform.position.x,this.transform.position.y+3,this.transform.position.z);
		car.transform.position = p;
		car.transform.eulerAngles = this.transform.eulerAngles;
		MissionComplete();
	}
	
	public override void MissionComplete ()
	{
		base.MissionComplete ();
	}
}
