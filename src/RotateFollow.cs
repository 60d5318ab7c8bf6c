/*
 * Each frame copies only the target's world X rotation into local rotation.
 */
using UnityEngine;

public class RotateFollow : MonoBehaviour {

	public Transform target;
	void Start () {
	
	}
	
	void Update () {
		transform.localEulerAngles = new Vector3(target.eulerAngles.x,0,0);
	}
}
