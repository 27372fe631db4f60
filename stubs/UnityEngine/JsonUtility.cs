// Stand-in for the Unity engine (UnityEngine): JsonUtility with Unity's rules (public fields and
// [SerializeField] private ones, [Serializable] classes, lists and arrays; no properties, no dictionaries).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();
        void OnAfterDeserialize();
    }

    public static class JsonUtility
    {
        public static string ToJson(object obj) { return ToJson(obj, false); }
        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            using var stream = new MemoryStream();
            using (var writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = prettyPrint, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                WriteObject(writer, obj, 0);
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }
        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            // Types derived from Object are created here like any other type, while Unity refuses
            // to create them and throws, leaving only FromJsonOverwrite for them.
            object obj = Activator.CreateInstance(type, true);
            FromJsonOverwrite(json, obj);
            return obj;
        }
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            if (string.IsNullOrEmpty(json)) return;
            using JsonDocument doc = JsonDocument.Parse(json);
            if (doc.RootElement.ValueKind != JsonValueKind.Object) throw new ArgumentException("JSON must represent an object type.");
            ReadInto(doc.RootElement, objectToOverwrite);
        }

        static IEnumerable<FieldInfo> Fields(Type type)
        {
            var chain = new List<Type>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType) chain.Insert(0, t);
            foreach (Type t in chain)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Supported(f.FieldType))
                        yield return f;
        }

        static bool Supported(Type t)
        {
            if (t.IsArray) return t.GetArrayRank() == 1 && Single(t.GetElementType());
            // A List element type passes Single because List<T> carries [Serializable], so lists
            // of lists are written and read here; Unity does not serialize nested collections.
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Single(t.GetGenericArguments()[0]);
            return Single(t);
        }
        static bool Single(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
            // Object references are left out here; Unity's JsonUtility writes them as instance
            // IDs.
            if (typeof(Object).IsAssignableFrom(t) || t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t)) return false;
            return t.IsDefined(typeof(SerializableAttribute), false);
        }

        static void WriteObject(Utf8JsonWriter w, object obj, int depth)
        {
            (obj as ISerializationCallbackReceiver)?.OnBeforeSerialize();
            w.WriteStartObject();
            if (depth < 10)
                foreach (FieldInfo f in Fields(obj.GetType()))
                {
                    w.WritePropertyName(f.Name);
                    WriteValue(w, f.FieldType, f.GetValue(obj), depth);
                }
            w.WriteEndObject();
        }

        static void WriteValue(Utf8JsonWriter w, Type type, object value, int depth)
        {
            if (type == typeof(string)) { w.WriteStringValue((string)value ?? ""); return; }
            if (type.IsEnum) { w.WriteNumberValue(Convert.ToInt64(value)); return; }
            if (type == typeof(bool)) { w.WriteBooleanValue((bool)value); return; }
            if (type == typeof(float)) { w.WriteNumberValue((float)value); return; }
            if (type == typeof(double)) { w.WriteNumberValue((double)value); return; }
            if (type == typeof(char)) { w.WriteNumberValue((char)value); return; }
            if (type.IsPrimitive) { w.WriteNumberValue(Convert.ToDecimal(value)); return; }
            if (type.IsArray || type.IsGenericType)
            {
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                w.WriteStartArray();
                if (value != null) foreach (object item in (IEnumerable)value) WriteValue(w, element, item, depth + 1);
                w.WriteEndArray();
                return;
            }
            WriteObject(w, value ?? Activator.CreateInstance(type, true), depth + 1);
        }

        static void ReadInto(JsonElement e, object target)
        {
            foreach (FieldInfo f in Fields(target.GetType()))
                if (e.TryGetProperty(f.Name, out JsonElement v))
                    f.SetValue(target, ReadValue(v, f.FieldType, f.GetValue(target)));
            (target as ISerializationCallbackReceiver)?.OnAfterDeserialize();
        }

        static object ReadValue(JsonElement e, Type type, object existing)
        {
            if (type == typeof(string)) return e.ValueKind == JsonValueKind.String ? e.GetString() : e.ValueKind == JsonValueKind.Null ? null : e.GetRawText();
            if (type == typeof(bool)) return e.ValueKind == JsonValueKind.True || (e.ValueKind == JsonValueKind.Number && e.GetDouble() != 0);
            if (type.IsEnum) return Enum.ToObject(type, e.ValueKind == JsonValueKind.Number ? e.GetInt64() : Convert.ToInt64(Enum.Parse(type, e.GetString())));
            if (type.IsPrimitive) return e.ValueKind == JsonValueKind.Number ? Convert.ChangeType(e.GetDouble(), type) : Activator.CreateInstance(type);
            if (type.IsArray || type.IsGenericType)
            {
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                var items = e.ValueKind == JsonValueKind.Array ? e.EnumerateArray().Select(x => ReadValue(x, element, null)).ToList() : new List<object>();
                if (type.IsArray)
                {
                    Array arr = Array.CreateInstance(element, items.Count);
                    for (int i = 0; i < items.Count; i++) arr.SetValue(items[i], i);
                    return arr;
                }
                var list = (IList)Activator.CreateInstance(type);
                foreach (object item in items) list.Add(item);
                return list;
            }
            object obj = existing ?? Activator.CreateInstance(type, true);
            if (e.ValueKind == JsonValueKind.Object) ReadInto(e, obj);
            return obj;
        }
    }
}
