/*
 * A marker that, on Start, spawns one random barrier car from BarrierCarLoader at its own pose,
 * parents it under the loader, snaps it to the ground and then destroys itself.
 */
using UnityEngine;

public class BarrierCarRandomCreatorPoint : MonoBehaviour {
	
	public LayerMask groundLayer;
	public int groundDetectOffset = 1;
	
	void Start ()
	{
		CreateBarrierCar();
		Destroy(this.gameObject);
	}
	
	[ContextMenu("CreateBarrierCar")]
	public void CreateBarrierCar()
	{
		InstantiateBarrierCar(transform,BarrierCarLoader.Loader.GetRandomBarrierCarPrefab(false));
	}
	
	public GameObject InstantiateBarrierCar(Transform targetTransform,GameObject targetPrefab)
	{
		GameObject go = Instantiate(targetPrefab);
		go.transform.parent = BarrierCarLoader.Loader.transform;
		go.transform.rotation = targetTransform.rotation;
		go.transform.position = targetTransform.position;
		// The copied position is the input to the ground snap, so it is assigned first.
		go.transform.position = SetGroundPosition.GetGroundPosition(go.transform.position,groundDetectOffset,groundLayer);
		return go;
	}
}
