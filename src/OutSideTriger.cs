/*
 * Posts OutSide when an object tagged Player enters this trigger volume.
 */
using UnityEngine;

public class OutSideTriger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter(Collider other )
	{
		if(other.gameObject.tag =="Player")
		{
			NotificationCenter.DefaultCenter.PostNotification(this,"OutSide");
		}
	}
}
