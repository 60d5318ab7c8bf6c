using UnityEngine;

/// <summary>
/// Trigger of a bus stop's parking place; knows whether the car's ParkCube is inside.
/// </summary>
public class ParkArea : MonoBehaviour
{
    public bool isCarIn;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "ParkCube")
            isCarIn = true;
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "ParkCube")
            isCarIn = false;
    }
}
