// Stand-in for the engine's serializer: which fields it keeps (public or [SerializeField], not static,
// readonly or engine objects), the defaults it gives them, and the JSON of JsonUtility, written and
// read through System.Text.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine.Events;

namespace StandIn
{
    internal static class Serialization
    {
        private const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>The serialized fields, the base class's first.</summary>
        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            var own = type.GetFields(Declared)
                .Where(f => !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(UnityEngine.SerializeField))));
            return type.BaseType == null ? own : Fields(type.BaseType).Concat(own);
        }

        private static bool IsLeaf(Type t) => t.IsPrimitive || t.IsEnum || t == typeof(string);

        /// <summary>
        /// Every struct counts as serializable here, marked [Serializable] or not, whereas Unity
        /// serializes only structs with that mark besides its own built-in ones.
        /// </summary>
        private static bool IsComposite(Type t)
            => !IsLeaf(t) && !typeof(UnityEngine.Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
               && !t.IsAbstract && (t.IsDefined(typeof(SerializableAttribute), false) || typeof(UnityEventBase).IsAssignableFrom(t) || t.IsValueType);

        private static Type ElementType(Type t)
            => t.IsArray ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;

        /// <summary>Gives null serialized fields the values the engine's serializer would: "", empty lists, new objects.</summary>
        internal static void FillDefaults(object target, int depth = 0)
        {
            // From the ninth level of nesting down, objects keep their null fields in this stub;
            // Unity's serializer goes ten levels deep before it stops.
            if (depth > 7) return;
            foreach (var f in Fields(target.GetType()).Where(f => f.GetValue(target) == null))
            {
                var t = f.FieldType;
                if (t == typeof(string)) f.SetValue(target, "");
                else if (t.IsArray) f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
                else if (ElementType(t) != null) f.SetValue(target, Activator.CreateInstance(t));
                else if (IsComposite(t) && t.IsClass)
                {
                    var value = Activator.CreateInstance(t, true);
                    FillDefaults(value, depth + 1);
                    f.SetValue(target, value);
                }
            }
        }

        internal static JsonNode ToNode(object value)
        {
            if (value == null) return null;
            var t = value.GetType();
            if (t.IsEnum) return JsonValue.Create(Convert.ToInt64(value));
            if (IsLeaf(t)) return JsonSerializer.SerializeToNode(value, t);
            if (value is IList list && ElementType(t) != null)
            {
                var array = new JsonArray();
                foreach (var item in list) array.Add(ToNode(item));
                return array;
            }
            var node = new JsonObject();
            foreach (var f in Fields(t).Where(f => IsLeaf(f.FieldType) || ElementType(f.FieldType) != null || IsComposite(f.FieldType)))
            {
                if (typeof(UnityEventBase).IsAssignableFrom(f.FieldType)) continue;
                if (ElementType(f.FieldType) is Type e && !IsLeaf(e) && !IsComposite(e)) continue;
                node[f.Name] = ToNode(f.GetValue(value));
            }
            return node;
        }

        /// <summary>Writes the JSON's values into the object; fields the JSON leaves out keep theirs.</summary>
        internal static object Populate(JsonElement json, object target, Type type)
        {
            if (IsLeaf(type)) return json.Deserialize(type);
            if (ElementType(type) is Type element)
            {
                var old = target as IList;
                var items = json.EnumerateArray().Select((item, i) =>
                    Populate(item, old != null && i < old.Count ? old[i] : null, element)).ToList();
                IList result = type.IsArray ? Array.CreateInstance(element, items.Count) : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < items.Count; i++)
                {
                    if (type.IsArray) result[i] = items[i];
                    else result.Add(items[i]);
                }
                return result;
            }
            target = target ?? Activator.CreateInstance(type, true);
            foreach (var f in Fields(type))
            {
                if (json.TryGetProperty(f.Name, out var value) && (IsLeaf(f.FieldType) || ElementType(f.FieldType) != null || IsComposite(f.FieldType)))
                {
                    f.SetValue(target, Populate(value, f.GetValue(target), f.FieldType));
                }
            }
            return target;
        }
    }
}
