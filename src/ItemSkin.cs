/*
 * Replaces a placeholder object with a skin variant for the current scene. The Skin prefab for the
 * type is loaded, and its entry at the given index gives a variant list and a keep chance.
 */
using UnityEngine;
using GameDataEditor;
[System.Serializable]
public class ItemSkinMember
{
	public string skinName;
	public GameObject[] skinList;
	public float density =1;//概率
	public GameObject GetNewItem()
	{
		return skinList[Random.Range(0,skinList.Length)];
	}
}

public class ItemSkin : MonoBehaviour {

	public ItemSkinMember[] skinList;
	public static ItemSkin loadSkinItem;
	public string type = "Tree";//"roadExop,roadNormal,groundExop,groundNormal,Tree";
	// Use this for initialization
	void Start () {
		if(Application.loadedLevelName == "Garage")
		ChangeSkin(SceneChanger.index);
	}
	public void ChangeSkin(int index)
	{
		loadSkinItem = Resources.Load<GameObject>("Skin/"+type).GetComponent<ItemSkin>();
		// With density 0.3, a roll of 0.5 exceeds it, so the placeholder is removed and nothing
		// spawns.
		if(Random.Range(0,1.0f)>loadSkinItem.skinList[index].density)
		{
			Destroy(gameObject);
			return;
		}
		
		GameObject temp = Instantiate(loadSkinItem.skinList[index].GetNewItem() ,transform.position,transform.rotation) as GameObject;
		temp.transform.parent = transform.parent;
		temp.transform.localScale = transform.localScale;
		Destroy(gameObject);
	}
}
