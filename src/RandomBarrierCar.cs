using UnityEngine;

/// <summary>
/// Marks a barrier car prefab that BarrierCarLoader hands out.
/// </summary>
public class RandomBarrierCar : MonoBehaviour
{
}
