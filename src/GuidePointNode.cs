/*
 * A mission step shown as a marker; it completes when a collider named ParkCube enters its trigger
 * while the step is active.
 */
using UnityEngine;

public class GuidePointNode : MissionNode {


	public GameObject view;
	public bool isOther =false;
	public bool inStartBlock = true;

	
	/// <summary>
	/// isOther turns the minimap point and the material red; Renderer.material gives this object
	/// its own material copy.
	/// </summary>
	void Awake()
	{
		if(isOther)
		{
			view.GetComponent<MiniMapPoint>().uiColor = Color.red;
			view.GetComponent<Renderer>().material.SetColor("_Color",Color.red);
		}
	}
	
	public override void GetExData ()
	{
		base.GetExData ();
		this.RegisterValue<bool>(isOther,"isOther");
	}
	
	public override void MissionInit ()
	{
		base.MissionInit ();
		view.SetActive(false);
	}
	
	public override void MissionStart ()
	{
		base.MissionStart ();
		view.SetActive(true);
	}
	
	public override void MissionComplete ()
	{
		view.SetActive(false);
		base.MissionComplete ();
	}
	
	
	void OnTriggerEnter(Collider other)
	{
		
		if(isActive)
		{
			if(other.gameObject.name == "ParkCube") {
				MissionComplete();
			}
		}
	}
}
