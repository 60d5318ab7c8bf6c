/*
 * A guidance arrow that sits at target each LateUpdate and turns flat toward lookTarget. It hides
 * itself by scaling to zero when lookTarget is missing, inactive, too near or too far. MissionNode
 * sets lookTarget through the cached static arrow property, and the tilt in angleOffset is
 * recomputed for the next frame.
 */
using UnityEngine;

public class MissionArrow : MonoBehaviour {
	
	public Transform target;
	
	public Vector3 angleOffset;
	public float value1 = 15;
	public float value2 = 20;
	
	public float minDistance = 10;
	public float maxDistance = 130;
	
	Vector3 point;
	Vector3 point2;
	
	public Transform lookTarget;
	
	public bool show = true;
	public bool alwayShowInFarState =true;
	
	static MissionArrow _arrow = null;
	
	public static MissionArrow arrow
	{
		get
		{
			if(_arrow == null)
			{
				_arrow = FindObjectOfType(typeof(MissionArrow)) as MissionArrow;
			}
			return _arrow;
		}
	}
	void Start () {
		
	}
	
	void LateUpdate()
	{
		
		
		if(lookTarget == null)
		{
			transform.localScale = Vector3.zero;
			return;
		}
		transform.position = target.position;
		transform.LookAt(lookTarget.transform.position);
		transform.eulerAngles = new Vector3(0,transform.eulerAngles.y,0);
		transform.Rotate(angleOffset);
		
		point =lookTarget.transform.position;
		point.y = transform.position.y;
		// The arrow hides under minDistance or when the target is inactive; beyond maxDistance it
		// hides only while alwayShowInFarState is false.
		if(Vector3.Distance(point,transform.position)<minDistance || (Vector3.Distance(point,transform.position)>maxDistance && !alwayShowInFarState || !lookTarget.gameObject.activeSelf))
		{
			transform.localScale = Vector3.zero;
		}
		else
		{
			
			transform.localScale = Vector3.one;
		}
		
		if(show == false)
		{
			transform.localScale = Vector3.zero;
		}
		
		
		point = target.forward;
		point.y = 0;
		point = point.normalized;
		point2 = transform.forward;
		point2.y = 0;
		point2 = point2.normalized;
		// With the headings at 0° or 180°, value is 1, so x tilts by value1 and z by 0; at 90°,
		// value is 0, so z tilts by value2.
		float angle = Vector3.Angle(point,point2) - 90;
		float value = Mathf.Abs(angle)/90;
		angleOffset.x = value * value1;
		angleOffset.z = (1-value) * value2;
	}
}
