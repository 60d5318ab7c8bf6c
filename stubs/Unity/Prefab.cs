// Stand-in for Unity's prefab assets and Instantiate. A prefab is a JSON file in this stand-in's own plain form:
//   { "name": "x", "active": true, "layer": 0, "tag": "t", "position": [x,y,z], "euler": [x,y,z], "scale": [x,y,z],
//     "components": [ { "type": "TypeName", "field": value, ... } ], "children": [ ... ] }
// A field value is a number, string, bool, array (vectors, colours, lists), object (a serializable class), or
// { "ref": "Child/Path" } for an object or component inside the same prefab ("" is the root), or
// { "res": "Resources/path" } for another resource, or { "new": "name" } for an asset of the field's type (a
// material) that the prefab owns. Instantiate copies a tree with its components' fields;
// references inside the copy point at the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    internal static class Prefab
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static Type ComponentType(string name)
        {
            return AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
                .Where(t => (t.FullName == name || t.Name == name) && typeof(Component).IsAssignableFrom(t))
                .OrderBy(t => t.FullName == name ? 0 : 1).First();
        }

        // The fields Unity would keep: public or [SerializeField] ones, and the stand-in's own component state.
        static IEnumerable<FieldInfo> Serialized(Type type)
        {
            for (Type t = type; t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Fields))
                    if (!f.IsDefined(typeof(NonSerializedAttribute)) && !f.Name.Contains("k__BackingField") &&
                        (f.IsPublic || f.IsDefined(typeof(SerializeField)) || t.Assembly == typeof(Prefab).Assembly))
                        yield return f;
        }

        // As Unity's serializer does, a serialized array, list or string field is never null.
        internal static void Defaults(Component c)
        {
            foreach (FieldInfo f in Serialized(c.GetType()))
                if (f.GetValue(c) == null && f.DeclaringType.Assembly != typeof(Prefab).Assembly)
                {
                    if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                    else if (f.FieldType == typeof(string)) f.SetValue(c, "");
                    else if (typeof(IList).IsAssignableFrom(f.FieldType) && f.FieldType.IsGenericType) f.SetValue(c, Activator.CreateInstance(f.FieldType));
                }
        }

        internal static GameObject Read(string json, string path)
        {
            JsonElement root = JsonDocument.Parse(json).RootElement;
            List<Action> links = new List<Action>();
            GameObject go = null;
            go = Build(root, null, links);
            go.name = root.TryGetProperty("name", out JsonElement n) ? n.GetString() : path.Split('/').Last();
            foreach (Action link in links) link();
            return go;

            GameObject Build(JsonElement e, Transform parent, List<Action> pending)
            {
                GameObject g = new GameObject(e.TryGetProperty("name", out JsonElement nm) ? nm.GetString() : "GameObject", true);
                if (parent != null) { g.transform._parent = parent; parent.children.Add(g.transform); }
                if (e.TryGetProperty("active", out JsonElement a)) g.active = a.GetBoolean();
                if (e.TryGetProperty("tag", out JsonElement tg)) g.tag = tg.GetString();
                if (e.TryGetProperty("layer", out JsonElement l)) g.layer = l.ValueKind == JsonValueKind.String ? LayerMask.NameToLayer(l.GetString()) : l.GetInt32();
                if (e.TryGetProperty("position", out JsonElement p)) g.transform.localPosition = (Vector3)Convert(p, typeof(Vector3), null);
                if (e.TryGetProperty("euler", out JsonElement r)) g.transform.localRotation = Quaternion.Euler((Vector3)Convert(r, typeof(Vector3), null));
                if (e.TryGetProperty("scale", out JsonElement s)) g.transform.localScale = (Vector3)Convert(s, typeof(Vector3), null);
                if (e.TryGetProperty("components", out JsonElement cs))
                    foreach (JsonElement c in cs.EnumerateArray())
                    {
                        Type type = ComponentType(c.GetProperty("type").GetString());
                        Component comp = typeof(Transform).IsAssignableFrom(type) ? g.transform : (Component)Activator.CreateInstance(type);
                        if (comp != g.transform) { Defaults(comp); g.Attach(comp); }
                        foreach (JsonProperty f in c.EnumerateObject())
                        {
                            if (f.Name == "type") continue;
                            if (f.Name == "enabled" && comp is Behaviour b) { b._enabled = f.Value.GetBoolean(); continue; }
                            FieldInfo field = Serialized(type).First(x => x.Name == f.Name);
                            JsonElement value = f.Value;
                            pending.Add(() => field.SetValue(comp, Convert(value, field.FieldType, g)));
                        }
                    }
                if (e.TryGetProperty("children", out JsonElement ch))
                    foreach (JsonElement c in ch.EnumerateArray()) Build(c, g.transform, pending);
                return g;
            }

            object Convert(JsonElement e, Type type, GameObject owner)
            {
                if (e.ValueKind == JsonValueKind.Null) return null;
                if (typeof(Object).IsAssignableFrom(type))
                {
                    if (e.TryGetProperty("new", out JsonElement made)) { Object o = (Object)Activator.CreateInstance(type); o.name = made.GetString(); return o; }
                    Object target = e.TryGetProperty("res", out JsonElement res) ? Resources.Load(res.GetString()) : Find(go, e.GetProperty("ref").GetString());
                    GameObject tg = target as GameObject;
                    return tg == null || type == typeof(GameObject) || type == typeof(Object) ? target : tg.GetComponent(type);
                }
                float[] nums = e.ValueKind == JsonValueKind.Array && e.EnumerateArray().All(x => x.ValueKind == JsonValueKind.Number) ? e.EnumerateArray().Select(x => x.GetSingle()).ToArray() : null;
                if (type == typeof(Vector2)) return new Vector2(nums[0], nums[1]);
                if (type == typeof(Vector3)) return new Vector3(nums[0], nums[1], nums[2]);
                if (type == typeof(Color)) return new Color(nums[0], nums[1], nums[2], nums.Length > 3 ? nums[3] : 1f);
                if (type == typeof(LayerMask)) return (LayerMask)e.GetInt32();
                if (type.IsEnum) return Enum.Parse(type, e.GetString());
                if (type == typeof(string)) return e.GetString();
                if (type == typeof(bool)) return e.GetBoolean();
                if (type.IsPrimitive) return System.Convert.ChangeType(e.GetDouble(), type);
                if (type.IsArray)
                {
                    Array arr = Array.CreateInstance(type.GetElementType(), e.GetArrayLength());
                    int i = 0;
                    foreach (JsonElement x in e.EnumerateArray()) arr.SetValue(Convert(x, type.GetElementType(), owner), i++);
                    return arr;
                }
                if (typeof(IList).IsAssignableFrom(type))
                {
                    IList list = (IList)Activator.CreateInstance(type);
                    foreach (JsonElement x in e.EnumerateArray()) list.Add(Convert(x, type.GetGenericArguments()[0], owner));
                    return list;
                }
                object obj = Activator.CreateInstance(type);
                foreach (JsonProperty f in e.EnumerateObject())
                {
                    FieldInfo field = type.GetField(f.Name);
                    field.SetValue(obj, Convert(f.Value, field.FieldType, owner));
                }
                return obj;
            }
        }

        static GameObject Find(GameObject root, string path)
        {
            Transform t = root.transform;
            foreach (string part in path.Split('/', StringSplitOptions.RemoveEmptyEntries)) t = t.FindChild(part);
            return t.gameObject;
        }

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            // Anything other than a GameObject or Component fails this cast, unlike Unity, which
            // can also instantiate assets such as a ScriptableObject or a material.
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<object, object> pair in map.ToList())
                if (pair.Key is Component c)
                {
                    foreach (FieldInfo f in Serialized(c.GetType())) f.SetValue(pair.Value, CopyValue(f.GetValue(c), map));
                    if (c is Behaviour b) ((Behaviour)pair.Value)._enabled = b._enabled;
                }
            copy.transform.localPosition = position ?? source.transform.position;
            copy.transform.localRotation = rotation ?? source.transform.rotation;
            foreach (GameObject go in Engine.Tree(copy).ToList())
                if (go.activeInHierarchy) foreach (Component c in go.components.ToArray()) Engine.Wake(c);
            return (Object)map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            GameObject go = new GameObject(source.name) { active = source.active, tag = source.tag, layer = source.layer };
            map[source] = go;
            foreach (Component c in source.components)
            {
                Component copy = c is Transform ? go.transform : (Component)Activator.CreateInstance(c.GetType());
                if (!(c is Transform)) go.Attach(copy);
                map[c] = copy;
            }
            if (parent != null) { go.transform._parent = parent; parent.children.Add(go.transform); }
            foreach (Transform child in source.transform.children) CopyTree(child.gameObject, go.transform, map);
            return go;
        }

        static object CopyValue(object value, Dictionary<object, object> map)
        {
            // Structs are returned as they are, so an object reference held inside a serializable
            // struct still points at the original tree, unlike Unity, which redirects such
            // references to the copy.
            if (value == null || value is string || value.GetType().IsValueType || value is Delegate) return value;
            if (map.TryGetValue(value, out object mapped)) return mapped;
            if (value is Object) return value;
            Type type = value.GetType();
            if (value is Array arr)
            {
                Array copy = Array.CreateInstance(type.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) copy.SetValue(CopyValue(arr.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && type.IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(type);
                foreach (object o in list) copy.Add(CopyValue(o, map));
                return copy;
            }
            // An object of a class without [Serializable] is shared by original and copy, unlike
            // Unity, which does not serialize such a field and leaves the copy with its own
            // initial value.
            if (!type.IsDefined(typeof(SerializableAttribute), false)) return value;
            object clone = Activator.CreateInstance(type);
            map[value] = clone;
            foreach (FieldInfo f in Serialized(type)) f.SetValue(clone, CopyValue(f.GetValue(value), map));
            return clone;
        }
    }
}
