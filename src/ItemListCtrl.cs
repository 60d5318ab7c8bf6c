/*
 * Rebuilds a horizontal row of item buttons, one clone of a hidden template for each data entry,
 * and destroys the row it built before.
 */
using UnityEngine;
using GameDataEditor;

using System.Collections.Generic;

public class ItemListCtrl : MonoBehaviour {

    public RectTransform plane;
    public GameObject copyobj;
    public List<GameObject> list = new List<GameObject>();

    void Start () {
        // Hides the template so that only the clones appear.
        copyobj.SetActive(false); 
    }
    public void CreatList(List<GDEItemData> datas)
    {
        for (int i = 0; i < list.Count; i++)
        {
            Destroy(list[i]);
        }
        list = new List<GameObject>();
    
        for(int i=0;i< datas.Count;i++)
        {
        
            GameObject g = GameObject.Instantiate(copyobj);
            g.transform.SetParent(plane);
            // SetParent keeps the world transform and so changes the local scale; copying the
            // template's scale undoes that.
            g.transform.localScale = copyobj.transform.localScale;
            g.SetActive(true);
            // Items are spaced 85 units apart starting at 50: index 2 sits at x = 220.
            g.GetComponent<RectTransform>().anchoredPosition = new Vector2(50+i*85, 0);
            g.GetComponent<ItemBuyButton>().LoadData(datas[i]);
            list.Add(g);
        }
    }
}
