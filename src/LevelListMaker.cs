using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Fills a list by cloning the template under parent, each clone active.
/// </summary>
public class LevelListMaker : MonoBehaviour
{
    public GameObject template;
    public Transform parent;

    public List<GameObject> MakeList(int count)
    {
        List<GameObject> list = new List<GameObject>();
        for (int i = 0; i < count; i++)
        {
            GameObject item = (GameObject)Instantiate(template);
            item.transform.SetParent(parent, false);
            item.SetActive(true);
            list.Add(item);
        }
        return list;
    }
}
