// Stand-in for the Unity engine's prefabs: a prefab is a text file (see shared/DESIGN.md), parsed into a tree of
// nodes; Instantiate builds a fresh live copy of the tree. Internal to this stand-in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.Loader;

namespace UnityEngine
{
    internal sealed class PrefabNode
    {
        public string name;
        public string[] words;
        public List<PrefabNode> children = new List<PrefabNode>();
    }

    internal static class Prefab
    {
        static Dictionary<string, Type> s_types;

        public static PrefabNode Parse(string text, string path)
        {
            List<PrefabNode> stack = new List<PrefabNode>();
            PrefabNode root = null;
            foreach (string raw in text.Replace("\r", "").Split('\n'))
            {
                if (raw.Trim().Length == 0) continue;
                int indent = raw.Length - raw.TrimStart(' ').Length;
                int depth = indent / 2;
                string[] words = raw.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                PrefabNode node = new PrefabNode { name = words[0], words = words };
                if (depth == 0)
                {
                    if (root != null) throw new FormatException(path + ": more than one root object");
                    root = node;
                }
                else
                {
                    if (depth > stack.Count) throw new FormatException(path + ": bad indent at '" + raw + "'");
                    stack[depth - 1].children.Add(node);
                }
                if (stack.Count > depth) stack.RemoveRange(depth, stack.Count - depth);
                stack.Add(node);
            }
            if (root == null) throw new FormatException(path + ": empty prefab");
            return root;
        }

        // A prefab template: built from the text but not in the scene (no Awake, not found by Find).
        public static GameObject Template(PrefabNode node)
        {
            GameObject go = Build(node, null);
            go.m_prefab = node;
            return go;
        }

        public static GameObject Clone(GameObject original)
        {
            // Unity's Instantiate copies any object with its current values. Here only objects
            // built from prefab text can be copied, and the copy is rebuilt from that text, so
            // changes made to the original since then are not carried over.
            if (original.m_prefab == null) throw new NotSupportedException("Instantiate copies prefabs only: " + original.name);
            // The copy keeps the prefab's name, while Unity appends (Clone) to the name.
            GameObject go = Build(original.m_prefab, null);
            go.m_prefab = original.m_prefab;
            MakeLive(go);
            // Only Awake runs on the new tree, while Unity also sends OnEnable to active scripts
            // during Instantiate.
            Engine.WakeTree(go);
            return go;
        }

        static void MakeLive(GameObject go)
        {
            go.m_live = true;
            Engine.Register(go);
            foreach (Transform c in go.transform.m_children) MakeLive(c.gameObject);
        }

        static GameObject Build(PrefabNode node, Transform parent)
        {
            GameObject go = new GameObject(node.name, false);
            if (parent != null)
            {
                go.transform.m_parent = parent;
                parent.m_children.Add(go.transform);
            }
            Dictionary<string, Component> byClass = new Dictionary<string, Component>();
            for (int i = 1; i < node.words.Length; i++)
            {
                string w = node.words[i];
                int eq = w.IndexOf('=');
                string key = eq < 0 ? w : w.Substring(0, eq);
                string value = eq < 0 ? null : w.Substring(eq + 1);
                int dot = key.IndexOf('.');
                if (w == "inactive") go.SetActive(false);
                else if (key == "pos" && value != null) go.transform.localPosition = ParseVector(value);
                else if (key == "layer" && value != null) go.layer = int.Parse(value, CultureInfo.InvariantCulture);
                else if (key == "tag" && value != null) go.tag = value;
                else if (value == null) byClass[w] = go.AddComponent(FindType(w));
                else if (dot > 0 && byClass.TryGetValue(key.Substring(0, dot), out Component c)) Set(c, key.Substring(dot + 1), value);
                else throw new FormatException("prefab " + node.name + ": cannot read '" + w + "'");
            }
            foreach (PrefabNode child in node.children) Build(child, go.transform);
            return go;
        }

        // A component class by simple name, from the assemblies of the engine's own load context (with the
        // assemblies they reference, which may not be loaded yet).
        static Type FindType(string name)
        {
            if (s_types == null || !s_types.ContainsKey(name)) s_types = ComponentTypes();
            if (s_types.TryGetValue(name, out Type found)) return found;
            throw new FormatException("prefab: no component class " + name);
        }

        static Dictionary<string, Type> ComponentTypes()
        {
            AssemblyLoadContext context = AssemblyLoadContext.GetLoadContext(typeof(GameObject).Assembly);
            foreach (Assembly a in new List<Assembly>(context.Assemblies))
                foreach (AssemblyName referenced in a.GetReferencedAssemblies())
                {
                    if (referenced.Name.StartsWith("System") || referenced.Name.StartsWith("Microsoft") || referenced.Name == "netstandard") continue;
                    try { context.LoadFromAssemblyName(referenced); } catch (Exception) { }
                }
            Dictionary<string, Type> types = new Dictionary<string, Type>();
            foreach (Assembly a in context.Assemblies)
            {
                Type[] all;
                try { all = a.GetTypes(); } catch (ReflectionTypeLoadException e) { all = e.Types; }
                foreach (Type t in all)
                    if (t != null && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !types.ContainsKey(t.Name))
                        types[t.Name] = t;
            }
            return types;
        }

        /// <summary>
        /// Any field or writable property can be set by name, private ones included, while Unity's
        /// serialization fills only public or SerializeField fields.
        /// </summary>
        static void Set(Component c, string member, string text)
        {
            for (Type t = c.GetType(); t != null; t = t.BaseType)
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                FieldInfo f = t.GetField(member, flags);
                if (f != null) { f.SetValue(c, Value(f.FieldType, text)); return; }
                PropertyInfo p = t.GetProperty(member, flags);
                if (p != null && p.CanWrite) { p.SetValue(c, Value(p.PropertyType, text)); return; }
            }
            throw new FormatException("prefab: " + c.GetType().Name + " has no field " + member);
        }

        static object Value(Type type, string text)
        {
            CultureInfo inv = CultureInfo.InvariantCulture;
            if (type == typeof(string)) return text;
            if (type == typeof(int)) return int.Parse(text, inv);
            if (type == typeof(float)) return float.Parse(text, inv);
            if (type == typeof(double)) return double.Parse(text, inv);
            if (type == typeof(bool)) return bool.Parse(text);
            if (type.IsEnum) return Enum.Parse(type, text, true);
            if (type == typeof(Vector3)) return ParseVector(text);
            if (type == typeof(Color))
            {
                float[] v = Array.ConvertAll(text.Split(','), s => float.Parse(s, inv));
                return new Color(v[0], v[1], v[2], v.Length > 3 ? v[3] : 1f);
            }
            if (type == typeof(Vector3[]) || type == typeof(List<Vector3>))
            {
                List<Vector3> list = new List<Vector3>();
                foreach (string s in text.Split(';', StringSplitOptions.RemoveEmptyEntries)) list.Add(ParseVector(s));
                return type.IsArray ? (object)list.ToArray() : list;
            }
            if (typeof(Object).IsAssignableFrom(type)) return Resources.Load(text, type);
            throw new FormatException("prefab: cannot read a " + type.Name + " from '" + text + "'");
        }

        static Vector3 ParseVector(string text)
        {
            string[] p = text.Split(',');
            CultureInfo inv = CultureInfo.InvariantCulture;
            return new Vector3(float.Parse(p[0], inv), float.Parse(p[1], inv), p.Length > 2 ? float.Parse(p[2], inv) : 0f);
        }
    }
}
