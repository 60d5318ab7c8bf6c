/*
 * Collects the components of the type named by targetTypeName beneath each Transform in roots into
 * results, through ExtensityMethod, when SearchType is run from the context menu.
 */
using System;
using System.Collections.Generic;
using ExtensityMethodLibrary;
using UnityEngine;

public class GameObjectSelector : MonoBehaviour
{
    public string targetTypeName = "Transform";
    public List<Component> results = new List<Component>();
    public bool includeInactive = true;
    public List<Transform> roots = new List<Transform>();
    public void Reset()
    {
        // Reset runs when the component is added or reset in the editor, so this object becomes a
        // search root by default.
        roots.Add(transform);
    }
    [ContextMenu("SearchType")]
    public void SearchType()
    {
        if (roots == null)
        {
            return;
        }
        results.Clear();
        for (int i = 0; i < roots.Count; i++)
        {
            results.AddRange(ExtensityMethod.GetComponentsInChildren(roots[i].gameObject, targetTypeName, includeInactive));
        }
    }
   
    public static List<T> GetSelectedTypeObject<T>() where T : UnityEngine.Object
    {
        List<T> selectedList = new List<T>();

        return selectedList;
    }
    static string GetFileName(string source)
    {
        // Keeps the text after the last '/', or after the last '\\' only when there is no '/'. For
        // example, "a/b.cs" gives "b.cs", and a name with neither separator is returned unchanged.
        if (source.LastIndexOf("/") != -1)
        {
            source = source.Substring(source.LastIndexOf("/") + 1);
        }
        else if (source.LastIndexOf("\\") != -1)
        {
            source = source.Substring(source.LastIndexOf("\\") + 1);
        }
        return source;
    }
}
