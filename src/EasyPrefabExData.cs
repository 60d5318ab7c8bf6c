using UnityEngine;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Exports a component's settings as name/value strings (GetExData) and reads them back into the fields of the
/// same names (SetExData), for string, bool, int and float fields.
/// </summary>
public class EasyPrefabExData : MonoBehaviour
{
    public List<EasyPrefabsStringData> exData = new List<EasyPrefabsStringData>();

    public virtual void GetExData()
    {
        exData.Clear();
    }

    protected void RegisterValue<T>(T value, string name)
    {
        exData.Add(new EasyPrefabsStringData { Name = name, value = value.ToString() });
    }

    public virtual void SetExData(List<EasyPrefabsStringData> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            FieldInfo field = GetType().GetField(list[i].Name);
            if (field == null)
                continue;
            if (field.FieldType == typeof(string))
                field.SetValue(this, list[i].value);
            if (field.FieldType == typeof(bool))
                field.SetValue(this, bool.Parse(list[i].value));
            if (field.FieldType == typeof(int))
                field.SetValue(this, int.Parse(list[i].value));
            if (field.FieldType == typeof(float))
                field.SetValue(this, float.Parse(list[i].value));
        }
    }
}

[System.Serializable]
public class EasyPrefabsStringData
{
    public string Name;
    public string value;
}
