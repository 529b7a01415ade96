// Part of the Unity engine stand-in.
using System.Collections.Generic;
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// JSON of an object's public string fields; a null string is written "".
    /// </summary>
    public static class JsonUtility
    {
        public static string ToJson(object obj)
        {
            if (obj == null)
            {
                return "";
            }
            JsonSerializerOptions options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (FieldInfo f in obj.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                fields[f.Name] = (string)f.GetValue(obj) ?? "";
            }
            return JsonSerializer.Serialize(fields, options);
        }
    }
}
