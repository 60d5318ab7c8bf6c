// Stand-ins for the vehicle physics packages (RCC's car controller and the ride controller): they hold the values
// the scripts set and read; nothing drives.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public float steerAngle = 40f;
    public float maxspeed = 180f;
    // km/h from the body's velocity.
    public float speed { get { Rigidbody body = GetComponent<Rigidbody>(); return body == null ? 0f : body.velocity.magnitude * 3.6f; } }
}

public class VehicleController : MonoBehaviour
{
    public bool isCanUse;
}
