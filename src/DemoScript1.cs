/*
 * Looks up components by the type name in targetTypeName on this object through ExtensityMethod,
 * storing a single result in current and the full set in list, at Start and from the context menu.
 */
using System.Collections.Generic;
using ExtensityMethodLibrary;
using UnityEngine;

public class DemoScript1 : MonoBehaviour
{
    public bool includeInactive;
    public string targetTypeName;
    public Component current;
    public List<Component> list = new List<Component>();

    void Start()
    {
        GetComponentList();
    }
    [ContextMenu("GetComponentList")]
    public void GetComponentList()
    {
        current = (Component)ExtensityMethod.GetComponentInChildren(gameObject, targetTypeName, includeInactive);
        list = ExtensityMethod.GetComponentsInChildren(gameObject, targetTypeName, includeInactive);
    }
    void Update()
    {
        
    }
}
