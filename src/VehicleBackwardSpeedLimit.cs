/*
 * Caps reverse speed each frame by cutting the rigidbody's velocity when the car moves backward
 * too fast.
 */
using UnityEngine;

public class VehicleBackwardSpeedLimit : MonoBehaviour
{
    public Rigidbody userCarRigidbody;
    public RCCCarControllerV2 userCar;
    public float backwardSpeedPercent = 0.5f;
    public void Reset()
    {
        userCar = gameObject.GetComponent<RCCCarControllerV2>();
        userCarRigidbody = gameObject.GetComponent<Rigidbody>();
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Vector3.Angle(userCarRigidbody.velocity, userCar.transform.forward) > 90 && userCar.speed > userCar.maxspeed * backwardSpeedPercent)
        {
            // Keeps the direction and sets the magnitude to a third of the cap. For example,
            // maxspeed 40 and percent 0.5 give a threshold of 20 and a new magnitude of about
            // 6.67.
            userCarRigidbody.velocity = userCarRigidbody.velocity.normalized * userCar.maxspeed * backwardSpeedPercent / 3;
        }
    }
}
