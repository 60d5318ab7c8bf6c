/*
 * Keeps a live count of objects tagged "good" that are inside this trigger volume. When one
 * leaves, it is hidden and replaced by a ragdoll prefab loaded from Resources by its name, at the
 * same pose. Each change to the count posts "GoodChange" through NotificationCenter. The private
 * helpers collect a transform subtree into childArrayList and copy local poses between two lists
 * index by index.
 */
using System.Collections.Generic;
using BayatGames.SaveGameFree;
using DarkTonic.MasterAudio;
using UnityEngine;

public class GoodTriger : MonoBehaviour
{

    public int totleGoods = 0;

    public Transform[] goods;
    Transform source;
    List<Transform> childArrayList;

    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < goods.Length; i++)
        {
            // transform.root has no parent, so this moves each good to the top level of the scene,
            // and it stops following this object's movement.
            goods[i].parent = transform.root.parent;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "good")
        {

            totleGoods--;
            other.gameObject.SetActive(false);
            // The resource path is built from the object's name, so a good named "Cow" loads
            // "AnimalRagdoll/CowRagDoll".
            GameObject g = (GameObject)GameObject.Instantiate(Resources.Load("AnimalRagdoll/" + other.gameObject.name + "RagDoll"));
            g.transform.position = other.transform.position;
            g.transform.rotation = other.transform.rotation;
            NotificationCenter.DefaultCenter.PostNotification(this, "GoodChange");
        }

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "good")
        {

            totleGoods++;
            NotificationCenter.DefaultCenter.PostNotification(this, "GoodChange");
        }
    }



    void copyChildList(GameObject obj)
    {
        source = obj.transform;
        childArrayList = new List<Transform>();
        getAllchild(source);
    }

    /// <summary>
    /// The walk is post-order: children are added before their parent, so the passed transform
    /// always ends up last in childArrayList.
    /// </summary>
    void getAllchild(Transform transform)
    {
        if (transform.childCount > 0)
            for (int i = 0; i < transform.childCount; i++)
                getAllchild(transform.GetChild(i));
        childArrayList.Add(transform);
    }

    /// <summary>
    /// Copies list2's local position, rotation and scale onto list1 pair by pair. list2 must be at
    /// least as long as list1, which holds when both lists come from same-shaped hierarchies.
    /// </summary>
    void listCopyList(List<Transform> list1, List<Transform> list2)
    {
        for (int i = 0; i < list1.Count; i++)
        {
            list1[i].transform.localPosition = list2[i].transform.localPosition;
            list1[i].transform.localRotation = list2[i].transform.localRotation;
            list1[i].transform.localScale = list2[i].transform.localScale;
        }
    }
}
