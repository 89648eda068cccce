// Stand-in for the engine's Instantiate: copies a GameObject with its children and components; a
// field that points into the original's own hierarchy points at the copy's counterpart.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;

namespace StandIn
{
    internal static class Cloner
    {
        private const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly Type[] Bases = { typeof(UnityEngine.Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform) };

        internal static T Clone<T>(T original, Transform parent, bool deferWake = false) where T : UnityEngine.Object
        {
            var source = original as GameObject ?? ((Component)(object)original).gameObject;
            var map = new Dictionary<object, object>();
            var root = CopyTree(source, map);
            root.name = source.name + "(Clone)";
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList())
            {
                CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map);
            }
            if (parent != null) root.transform.SetParent(parent, false);
            foreach (var b in Engine.Subtree(root).SelectMany(g => g.Components).OfType<Behaviour>()) Engine.Register(b);
            if (!deferWake) Wake(root);
            return (T)map[original];
        }

        internal static void Wake(GameObject root)
        {
            foreach (var b in Engine.Subtree(root).Where(g => g.activeInHierarchy).SelectMany(g => g.Components).OfType<Behaviour>().ToList())
            {
                Engine.Wake(b);
            }
        }

        private static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes)
            {
                layer = source.layer,
                tag = source.tag
            };
            if (!source.activeSelf) copy.SetActive(false);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (var c in source.Components.Skip(1))
            {
                var component = (Component)Activator.CreateInstance(c.GetType(), true);
                component.Owner = copy;
                copy.Components.Add(component);
                if (c is Behaviour b) ((Behaviour)component).enabled = b.enabled;
                map[c] = component;
            }
            foreach (Transform child in source.transform)
            {
                CopyTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        private static void CopyFields(object from, object to, Type type, Dictionary<object, object> map)
        {
            for (var t = type; t != null && t != typeof(object) && !Bases.Contains(t); t = t.BaseType)
            {
                // Every declared field that is not readonly is copied here, private and
                // non-serialized ones included, and a reference to a class without [Serializable]
                // is shared with the original; Unity's Instantiate carries over only serialized
                // fields, so the copy's other fields keep their initial values.
                foreach (var f in t.GetFields(Declared).Where(f => !f.IsInitOnly))
                {
                    f.SetValue(to, Copy(f.GetValue(from), map));
                }
            }
        }

        private static object Copy(object value, Dictionary<object, object> map)
        {
            switch (value)
            {
                case null:
                    return null;
                case UnityEngine.Object o:
                    return map.TryGetValue(o, out var mapped) ? mapped : o;
                case Delegate d:
                    return null;
                case string _:
                    return value;
                case Array array:
                    var newArray = (Array)array.Clone();
                    for (int i = 0; i < array.Length; i++) newArray.SetValue(Copy(array.GetValue(i), map), i);
                    return newArray;
                case UnityEventBase e:
                    return e.CopyWith(target => map.TryGetValue(target, out var m) ? m : target);
            }
            var type = value.GetType();
            if (value is IList list && type.IsGenericType)
            {
                var newList = (IList)Activator.CreateInstance(type);
                foreach (var item in list) newList.Add(Copy(item, map));
                return newList;
            }
            if (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false))
            {
                var copy = Activator.CreateInstance(type, true);
                CopyFields(value, copy, type, map);
                return copy;
            }
            return value;
        }
    }
}
