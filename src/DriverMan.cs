/*
 * Drives the driver character's animator from the horizontal input axis each frame: a positive
 * value goes to the right turn state, a negative one to the left turn and zero to idle.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
public class DriverMan : MonoBehaviour {
	private Animator animator;
	private float oldAxis;
	// Use this for initialization
	void Start () 
	{
		animator= GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(CrossPlatformInputManager.GetAxis("Horizontal")> 0 )
		{
			// The state check stops the 0.1 second cross-fade from restarting on every frame while
			// input is held.
			if(!animator.GetCurrentAnimatorStateInfo(0).IsName("DriveTurnRight"))
			{
				animator.CrossFade("DriveTurnRight",0.1f);
			}

		}
		if(CrossPlatformInputManager.GetAxis("Horizontal")<0)
		{
			
			if(!animator.GetCurrentAnimatorStateInfo(0).IsName("DriveTurnLeft"))
			{
				animator.CrossFade("DriveTurnLeft",0.1f);
			}
		}
		if(CrossPlatformInputManager.GetAxis("Horizontal")==0)
		{
			if(!animator.GetCurrentAnimatorStateInfo(0).IsName("IdleDrive"))
			{
				animator.CrossFade("IdleDrive",0.1f);
			}
		}


		oldAxis = CrossPlatformInputManager.GetAxis("Horizontal");
	}
}
