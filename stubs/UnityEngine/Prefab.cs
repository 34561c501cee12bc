// Stand-in for the Unity engine (UnityEngine): prefabs stored as JSON instead of the engine's serialized assets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Builds a prefab template from JSON:
    /// {"name":"X","active":true,"layer":5,"tag":"MainCamera","components":[{"type":"UILabel","enabled":true,"fields":{"text":"hi"}}],"children":[...]}.
    /// A field value {"ref":"a/b"} is the GameObject at that path under the prefab root ("" = the root), or its
    /// component of the field's type (or of "type" when given); {"asset":"path"} is Resources.Load(path);
    /// arrays fill arrays, lists and structs (fields in order, e.g. [x,y,z]); objects fill fields by name.
    /// Fields and settable properties are found by name, private and inherited ones included.
    /// </summary>
    internal static class Prefab
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();

        public static GameObject Read(string file)
        {
            JsonDocumentOptions options = new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip };
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllBytes(file), options))
            {
                List<KeyValuePair<object, JsonElement>> fields = new List<KeyValuePair<object, JsonElement>>();
                GameObject root = Build(doc.RootElement, null, fields);
                foreach (KeyValuePair<object, JsonElement> f in fields)
                {
                    foreach (JsonProperty p in f.Value.EnumerateObject()) SetMember(f.Key, p.Name, p.Value, root);
                }
                return root;
            }
        }

        private static GameObject Build(JsonElement node, Transform parent, List<KeyValuePair<object, JsonElement>> fields)
        {
            GameObject go = new GameObject(node.TryGetProperty("name", out JsonElement n) ? n.GetString() : "GameObject", false);
            if (node.TryGetProperty("active", out JsonElement active)) go.m_activeSelf = active.GetBoolean();
            if (node.TryGetProperty("layer", out JsonElement layer)) go.layer = layer.GetInt32();
            if (node.TryGetProperty("tag", out JsonElement tag)) go.tag = tag.GetString();
            if (parent != null) go.transform.SetParent(parent, false);
            if (node.TryGetProperty("components", out JsonElement comps))
            {
                foreach (JsonElement c in comps.EnumerateArray())
                {
                    Type type = FindType(c.GetProperty("type").GetString());
                    if (type == null)
                    {
                        Debug.LogWarning("The referenced script " + c.GetProperty("type").GetString() + " on " + go.name + " is missing");
                        continue;
                    }
                    Component comp = type == typeof(Transform) ? go.transform : go.AddComponent(type);
                    if (c.TryGetProperty("enabled", out JsonElement enabled)) ((Behaviour)comp).m_enabled = enabled.GetBoolean();
                    if (c.TryGetProperty("fields", out JsonElement f)) fields.Add(new KeyValuePair<object, JsonElement>(comp, f));
                }
            }
            if (node.TryGetProperty("children", out JsonElement children))
            {
                foreach (JsonElement child in children.EnumerateArray()) Build(child, go.transform, fields);
            }
            return go;
        }

        /// <summary>A component type by name or full name, over all loaded assemblies; null when there is none.</summary>
        internal static Type FindType(string name)
        {
            if (!s_types.TryGetValue(name, out Type type))
            {
                type = Search(name);
                if (type == null)
                {
                    // An assembly is loaded on first use: load those the loaded ones reference, so a type not used yet is found.
                    foreach (AssemblyName r in AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetReferencedAssemblies()).ToArray())
                    {
                        try { Assembly.Load(r); } catch (IOException) { }
                    }
                    type = Search(name);
                }
                if (type != null) s_types[name] = type;
            }
            return type;
        }

        private static Type Search(string name)
        {
            return AppDomain.CurrentDomain.GetAssemblies().SelectMany(Types).FirstOrDefault(t => (t.FullName == name || t.Name == name) && typeof(Component).IsAssignableFrom(t));
        }

        private static IEnumerable<Type> Types(Assembly a)
        {
            try
            {
                return a.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }

        private static void SetMember(object target, string name, JsonElement value, GameObject root)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Members);
                if (f != null)
                {
                    f.SetValue(target, Convert(value, f.FieldType, root));
                    return;
                }
                PropertyInfo p = t.GetProperty(name, Members);
                if (p != null && p.CanWrite)
                {
                    p.SetValue(target, Convert(value, p.PropertyType, root));
                    return;
                }
            }
            throw new MissingMemberException(target.GetType().Name, name);
        }

        private static object Convert(JsonElement v, Type type, GameObject root)
        {
            if (v.ValueKind == JsonValueKind.Null) return null;
            if (v.ValueKind == JsonValueKind.Object && v.TryGetProperty("ref", out JsonElement path))
            {
                Transform t = path.GetString().Length == 0 ? root.transform : root.transform.Find(path.GetString());
                if (t == null) throw new ArgumentException("No child " + path.GetString() + " in prefab " + root.name);
                Type want = v.TryGetProperty("type", out JsonElement tn) ? FindType(tn.GetString()) ?? throw new TypeLoadException(tn.GetString()) : type;
                return typeof(Component).IsAssignableFrom(want) ? t.gameObject.GetComponent(want) : t.gameObject;
            }
            if (v.ValueKind == JsonValueKind.Object && v.TryGetProperty("asset", out JsonElement asset))
            {
                return Resources.Load(asset.GetString(), typeof(Object).IsAssignableFrom(type) ? type : typeof(Object));
            }
            if (type.IsEnum) return v.ValueKind == JsonValueKind.String ? Enum.Parse(type, v.GetString(), true) : Enum.ToObject(type, v.GetInt64());
            if (type == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
            if (type.IsPrimitive)
            {
                object raw = v.ValueKind == JsonValueKind.True || v.ValueKind == JsonValueKind.False ? v.GetBoolean() : (object)v.GetDouble();
                return System.Convert.ChangeType(raw, type, CultureInfo.InvariantCulture);
            }
            if (type.IsArray)
            {
                Array a = Array.CreateInstance(type.GetElementType(), v.GetArrayLength());
                int i = 0;
                foreach (JsonElement e in v.EnumerateArray()) a.SetValue(Convert(e, type.GetElementType(), root), i++);
                return a;
            }
            if (typeof(IList).IsAssignableFrom(type) && type.IsGenericType)
            {
                IList list = (IList)Activator.CreateInstance(type);
                foreach (JsonElement e in v.EnumerateArray()) list.Add(Convert(e, type.GetGenericArguments()[0], root));
                return list;
            }
            bool plain = type.IsValueType || type.GetConstructor(Members & ~BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) != null;
            object o = plain ? Activator.CreateInstance(type, true) : RuntimeHelpers.GetUninitializedObject(type);
            if (v.ValueKind == JsonValueKind.Array)
            {
                FieldInfo[] fs = type.GetFields(BindingFlags.Instance | BindingFlags.Public);
                int i = 0;
                foreach (JsonElement e in v.EnumerateArray()) fs[i].SetValue(o, Convert(e, fs[i++].FieldType, root));
            }
            else
            {
                foreach (JsonProperty p in v.EnumerateObject()) SetMember(o, p.Name, p.Value, root);
            }
            return o;
        }
    }
}
