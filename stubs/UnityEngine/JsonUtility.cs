// Part of the Unity engine stand-in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// JSON of an object's public fields (nested objects, arrays and lists too); a null string is written "".
    /// </summary>
    public static class JsonUtility
    {
        public static string ToJson(object obj)
        {
            return ToJson(obj, false);
        }

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null)
            {
                return "";
            }
            using MemoryStream stream = new MemoryStream();
            using (Utf8JsonWriter writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = prettyPrint, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
            {
                writeObject(writer, obj);
            }
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        public static T FromJson<T>(string json)
        {
            using JsonDocument doc = JsonDocument.Parse(json);
            return (T)readValue(doc.RootElement, typeof(T));
        }

        private static void writeObject(Utf8JsonWriter writer, object obj)
        {
            writer.WriteStartObject();
            foreach (FieldInfo f in obj.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                writer.WritePropertyName(f.Name);
                writeValue(writer, f.GetValue(obj), f.FieldType);
            }
            writer.WriteEndObject();
        }

        private static void writeValue(Utf8JsonWriter writer, object value, Type type)
        {
            if (type == typeof(string))
            {
                writer.WriteStringValue((string)value ?? "");
            }
            else if (type == typeof(bool))
            {
                writer.WriteBooleanValue((bool)value);
            }
            else if (type.IsEnum)
            {
                writer.WriteNumberValue(Convert.ToInt64(value));
            }
            else if (type.IsPrimitive || type == typeof(decimal))
            {
                writer.WriteRawValue(Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            else if (value is IList list)
            {
                writer.WriteStartArray();
                foreach (object item in list)
                {
                    writeValue(writer, item, elementType(type));
                }
                writer.WriteEndArray();
            }
            else if (value == null)
            {
                writer.WriteNullValue();
            }
            else
            {
                writeObject(writer, value);
            }
        }

        private static object readValue(JsonElement e, Type type)
        {
            if (e.ValueKind == JsonValueKind.Null)
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            if (type == typeof(string))
            {
                return e.GetString();
            }
            if (type == typeof(bool))
            {
                return e.GetBoolean();
            }
            if (type.IsEnum)
            {
                return Enum.ToObject(type, e.GetInt64());
            }
            if (type.IsPrimitive || type == typeof(decimal))
            {
                return Convert.ChangeType(e.GetRawText(), type, CultureInfo.InvariantCulture);
            }
            if (typeof(IList).IsAssignableFrom(type))
            {
                Type itemType = elementType(type);
                List<object> items = new List<object>();
                foreach (JsonElement item in e.EnumerateArray())
                {
                    items.Add(readValue(item, itemType));
                }
                IList result = type.IsArray ? Array.CreateInstance(itemType, items.Count) : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < items.Count; i++)
                {
                    if (type.IsArray)
                    {
                        result[i] = items[i];
                    }
                    else
                    {
                        result.Add(items[i]);
                    }
                }
                return result;
            }
            object obj = Activator.CreateInstance(type, true);
            foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (e.TryGetProperty(f.Name, out JsonElement v))
                {
                    f.SetValue(obj, readValue(v, f.FieldType));
                }
            }
            return obj;
        }

        private static Type elementType(Type listType)
        {
            return listType.IsArray ? listType.GetElementType() : listType.GetGenericArguments()[0];
        }
    }
}
