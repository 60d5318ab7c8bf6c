/*
 * Keeps a list of barrier-car prefabs and returns a random one; Loader finds the scene instance on
 * first use and caches it.
 */
using UnityEngine;
using System.Collections.Generic;

public class BarrierCarLoader : MonoBehaviour {

	static BarrierCarLoader _barrierCarLoader;
	public static BarrierCarLoader Loader
	{
		get
		{
			if(_barrierCarLoader==null)
			{
				_barrierCarLoader = GameObject.FindObjectOfType<BarrierCarLoader>();
			}
			return _barrierCarLoader;
		}
	}
	
	public List<RandomBarrierCar> barrierCarPrefabs = new List<RandomBarrierCar>();
	
	public GameObject GetRandomBarrierCarPrefab(bool getCarAreaPrefab)
	{
		// With 3 prefabs n lies in 0..299 and n%3 picks each index equally often; an empty list
		// throws on the modulo.
		int n = Random.Range(0,barrierCarPrefabs.Count*100);
		return barrierCarPrefabs[n%barrierCarPrefabs.Count].gameObject;
	}
}
