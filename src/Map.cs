/*
 * Holds one road tile. It keeps only the child matching the scene's skin index and merges its
 * meshes for static batching shortly after waking. It can also pick a random exit and rotation for
 * a given entry from a template under Resources.
 */
using UnityEngine;
[System.Serializable]
public class MapData
{
	public Vector2 inMap;
	public float[] outRotate;
	public Vector2[] outMap;
}
public class Map : MonoBehaviour {

	public bool easy,medium,hard;
	Renderer[] list;
	public MapData[] mapDatas;
	public bool is90;
	public Vector2 outMapVec;
	void Awake()
	{
		list = transform.GetComponentsInChildren<Renderer>();
		Invoke("BatchObj",0.1f);
	}
	void Start () {
		// Tiles without a child named 0 have no skin variants and skip the pruning.
		if(transform.FindChild("0")== null)
		{
			return;
		}
		if(SceneChanger.index !=0)
		{
			transform.FindChild("0").gameObject.SetActive(false);
		}
		if(SceneChanger.index!=1)
		{
			transform.FindChild("1").gameObject.SetActive(false);
		}
		if(SceneChanger.index!=2)
		{
			transform.FindChild("2").gameObject.SetActive(false);
		}
		if(SceneChanger.index!=3)
		{
			transform.FindChild("3").gameObject.SetActive(false);
		}

		
	}
	void BatchObj()
	{
		StaticBatchingUtility.Combine(gameObject);
	}
	void SetDisVisibal()
	{
		for(int i=0;i<list.Length;i++)
		{
			list[i].enabled =false;
		}
	}
	
	public void ChooseRotateRandom(Vector2 mapVec)
	{
		if(is90 == false)
		{
			mapDatas = Resources.Load<GameObject>("RoadMapData/0Road").GetComponent<Map>().mapDatas;
		}
		else
		{
			mapDatas= Resources.Load<GameObject>("RoadMapData/90Road").GetComponent<Map>().mapDatas;
		}

		for(int i=0;i<mapDatas.Length;i++)
		{
			if(mapDatas[i].inMap == mapVec)
			{
				// For an entry with three exits, index is 0, 1 or 2, and that index picks both the
				// yaw and the exit; with no matching entry nothing changes.
				int index = Random.Range(0,mapDatas[i].outMap.Length);
				transform.eulerAngles = new Vector3(0,mapDatas[i].outRotate[index],0);
				outMapVec = mapDatas[i].outMap[index];
				break;
			}
		}
	}

	void SetVisibal()
	{
		for(int i=0;i<list.Length;i++)
		{
			list[i].enabled =true;
		}
	}
}
