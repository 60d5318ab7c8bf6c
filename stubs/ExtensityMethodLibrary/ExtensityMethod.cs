// Replacement for the ExtensityMethodLibrary helpers: components under an object by type name, and setting a
// layer on an object and, when asked, its children.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ExtensityMethodLibrary
{
    public static class ExtensityMethod
    {
        public static Component GetComponentInChildren(GameObject target, string typeName, bool includeInactive)
        {
            return GetComponentsInChildren(target, typeName, includeInactive).FirstOrDefault();
        }

        public static List<Component> GetComponentsInChildren(GameObject target, string typeName, bool includeInactive)
        {
            return target.GetComponentsInChildren<Component>(includeInactive)
                .Where(c => Inherits(c.GetType(), typeName)).ToList();
        }

        static bool Inherits(Type type, string typeName)
        {
            for (; type != null; type = type.BaseType) if (type.Name == typeName || type.FullName == typeName) return true;
            return false;
        }

        public static void SetGameObjectLayer(GameObject target, int layer, bool includeChildren)
        {
            target.layer = layer;
            if (includeChildren)
                foreach (Transform child in target.GetComponentsInChildren<Transform>(true)) child.gameObject.layer = layer;
        }
    }
}
