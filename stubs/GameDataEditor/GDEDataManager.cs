// Replacement for the Game Data Editor runtime (GameDataEditor): loads the TextAsset that Init names and parses
// its JSON (an object of entries, each with its "_gdeSchema"); values written at run time are kept in PlayerPrefs
// under "<entry key>_<field>". An entry's field that holds another entry's key refers to that entry.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor
{
    public abstract class IGDEData
    {
        protected string _key;
        public string Key { get { return _key; } }
        public abstract void LoadFromDict(string dataKey, Dictionary<string, object> dict);
        public abstract void LoadFromSavedData(string dataKey);
    }

    public static class GDEDataManager
    {
        public static Dictionary<string, object> DataDictionary { get; private set; }

        public static bool Init(string dataFilePath)
        {
            TextAsset asset = Resources.Load(dataFilePath) as TextAsset;
            if (asset == null) return false;
            DataDictionary = (Dictionary<string, object>)Parse(JsonDocument.Parse(asset.text).RootElement);
            return true;
        }

        static object Parse(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object: return e.EnumerateObject().ToDictionary(p => p.Name, p => Parse(p.Value));
                case JsonValueKind.Array: return e.EnumerateArray().Select(Parse).ToList();
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number: return e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }

        public static bool GetAllDataKeysBySchema(string schema, out List<string> keys)
        {
            keys = DataDictionary.Where(p => p.Value is Dictionary<string, object> d && d.TryGetString("_gdeSchema", out string s) && s == schema)
                .Select(p => p.Key).ToList();
            return keys.Count > 0;
        }

        public static bool Get(string key, out Dictionary<string, object> data)
        {
            data = DataDictionary.TryGetValue(key, out object v) ? v as Dictionary<string, object> : null;
            return data != null;
        }

        public static void SetBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }
        public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }
        public static void SetString(string key, string value) { PlayerPrefs.SetString(key, value); }
        public static bool GetBool(string key, bool defaultVal) { return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) != 0 : defaultVal; }
        public static int GetInt(string key, int defaultVal) { return PlayerPrefs.GetInt(key, defaultVal); }
        public static string GetString(string key, string defaultVal) { return PlayerPrefs.GetString(key, defaultVal); }

        // Forgets the saved value, so the entry's own value counts again.
        public static void ResetToDefault(string key, string fieldName) { PlayerPrefs.DeleteKey(key + "_" + fieldName); }
    }

    public static class DictionaryExtensions
    {
        static bool TryGet<T>(Dictionary<string, object> dict, string key, Func<object, T> convert, out T value)
        {
            value = default(T);
            if (dict == null || !dict.TryGetValue(key, out object v) || v == null) return false;
            value = convert(v);
            return true;
        }
        public static bool TryGetBool(this Dictionary<string, object> dict, string key, out bool value) { return TryGet(dict, key, Convert.ToBoolean, out value); }
        public static bool TryGetInt(this Dictionary<string, object> dict, string key, out int value) { return TryGet(dict, key, Convert.ToInt32, out value); }
        public static bool TryGetFloat(this Dictionary<string, object> dict, string key, out float value) { return TryGet(dict, key, Convert.ToSingle, out value); }
        public static bool TryGetString(this Dictionary<string, object> dict, string key, out string value) { return TryGet(dict, key, v => v.ToString(), out value); }
        public static bool TryGetColor(this Dictionary<string, object> dict, string key, out Color value)
        {
            return TryGet(dict, key, v =>
            {
                Dictionary<string, object> c = (Dictionary<string, object>)v;
                Func<string, float> f = n => c.TryGetFloat(n, out float x) ? x : 1f;
                return new Color(f("r"), f("g"), f("b"), f("a"));
            }, out value);
        }

        // The entry under key, or the entry whose key the value names; null when there is none.
        public static bool TryGetCustom<T>(this Dictionary<string, object> dict, string key, out T value) where T : IGDEData, new()
        {
            value = null;
            if (dict == null || key == null || !dict.TryGetValue(key, out object v)) return false;
            if (v is string name) { key = name; GDEDataManager.Get(name, out Dictionary<string, object> named); v = named; }
            if (!(v is Dictionary<string, object> entry)) return false;
            value = new T();
            value.LoadFromDict(key, entry);
            return true;
        }

        public static bool TryGetCustomList<T>(this Dictionary<string, object> dict, string key, out List<T> value) where T : IGDEData, new()
        {
            value = new List<T>();
            if (dict == null || !dict.TryGetValue(key, out object v) || !(v is List<object> keys)) return false;
            foreach (object k in keys)
                if (GDEDataManager.DataDictionary.TryGetCustom(k.ToString(), out T item)) value.Add(item);
            return true;
        }
    }
}
