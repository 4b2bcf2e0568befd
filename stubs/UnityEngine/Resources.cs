// Stand-in for Unity's Resources (with TextAsset and ScriptableObject): files under EngineHost.ResourcesFolder; art is a blank placeholder.
//
// Resources.Load(path, type):
//   TextAsset (or no type and <path>.txt exists)  -> <path>.txt as a TextAsset (name = last path part)
//   GameObject, ScriptableObject (or no type and <path>.asset exists) -> <path>.asset in the text form below
//   any other type (Texture2D, Material, AudioClip, Mesh, Font...) -> a blank object of that type named after the last path part
//   no type and a blank <path>.wav -> an AudioClip placeholder
//   a .txt or .asset file that is not there (or no type and no file) -> null.  Every answer is cached per path and type.
//
// The asset text form: one item a line, children indented deeper than their owner (any amount of spaces).
//   GameObject NAME                 a prefab's root object (one per file); a nested "GameObject NAME" line is a child
//     layer 8 | tag role_0 | active 0 | position X Y Z | rotation X Y Z (euler degrees) | scale X Y Z
//     component TYPENAME            a component added to the object (Transform is implicit); its members follow, indented:
//       FIELD VALUE                 a field or property set by name; VALUE by the member's type:
//           numbers; bools 0/1 or true/false; enums by name; strings: the rest of the line;
//           vectors, colors, rects: their numbers separated by spaces (a constructor taking that many floats);
//           @PATH   another resource, loaded with the member's type;
//           ./A/B   an object of this prefab by path from the root ("." is the root), as GameObject, Transform or the member's component type;
//           arrays and List<T>: items separated by ';'; each further line with the same name appends.
//       FIELD                       (no value) a [Serializable] class: its own fields follow, indented; for an array or list member it appends one element
//   ScriptableObject TYPENAME       a ScriptableObject asset: its fields follow, indented, as above.
//   As in Unity, a script's or ScriptableObject's serialized arrays, lists and [Serializable] class fields are never null after loading (empty if not given).
//   Type names are looked up in all loaded assemblies (the game's classes by their plain name, engine ones as UnityEngine.NAME or NAME).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class ScriptableObject : Object
    {
    }

    public static class Resources
    {
        internal static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();
        static List<Action<GameObject>> pathRefs;

        // With no type, an art file shipped as a blank placeholder (Resources/Sound/NAME.wav) tells what it is.
        public static Object Load(string path) => Load(path, File.Exists(Path.Combine(EngineHost.ResourcesFolder, path) + ".wav") ? typeof(AudioClip) : null);

        public static Object Load(string path, Type type)
        {
            if (cache.TryGetValue((path, type), out Object hit)) return hit;
            string file = Path.Combine(EngineHost.ResourcesFolder, path);
            string name = Path.GetFileName(path);
            Object result = null;
            if (type == typeof(TextAsset) || (type == null && File.Exists(file + ".txt")))
            {
                if (File.Exists(file + ".txt")) result = new TextAsset { name = name, text = File.ReadAllText(file + ".txt") };
            }
            else if (type == null || type == typeof(GameObject) || typeof(ScriptableObject).IsAssignableFrom(type))
            {
                if (File.Exists(file + ".asset")) result = ReadAsset(File.ReadAllLines(file + ".asset"), name);
            }
            else
            {
                result = (Object)Activator.CreateInstance(type, true);
                result.name = name;
            }
            return cache[(path, type)] = result;
        }

        public static void UnloadUnusedAssets() { }

        static Object ReadAsset(string[] text, string name)
        {
            var lines = text.Where(l => l.Trim().Length > 0)
                .Select(l => (indent: l.Length - l.TrimStart().Length, text: l.Trim())).ToList();
            int at = 0;
            var outer = pathRefs;
            pathRefs = new List<Action<GameObject>>();
            bool outerLoading = EngineHost.loadingAsset;
            EngineHost.loadingAsset = true;
            try
            {
                string[] head = lines[0].text.Split(' ', 2);
                if (head[0] == "ScriptableObject")
                {
                    var so = (Object)New(Type(head[1]));
                    so.name = name;
                    at = 1;
                    ReadMembers(so, lines, ref at, lines[0].indent);
                    return so;
                }
                GameObject root = ReadObject(lines, ref at);
                foreach (var resolve in pathRefs) resolve(root);
                return root;
            }
            finally
            {
                pathRefs = outer;
                EngineHost.loadingAsset = outerLoading;
            }
        }

        static GameObject ReadObject(List<(int indent, string text)> lines, ref int at)
        {
            int indent = lines[at].indent;
            var go = new GameObject(lines[at].text.Split(' ', 2).ElementAtOrDefault(1) ?? "");
            Transform t = go.transform;
            for (at++; at < lines.Count && lines[at].indent > indent;)
            {
                string[] kv = lines[at].text.Split(' ', 2);
                string value = kv.Length > 1 ? kv[1].Trim() : "";
                if (kv[0] == "GameObject") { ReadObject(lines, ref at).transform.SetParentLocal(t); continue; }
                int line = at++;
                switch (kv[0])
                {
                    case "layer": go.layer = int.Parse(value); break;
                    case "tag": go.tag = value; break;
                    case "active": go.activeSelf = Bool(value); break;
                    case "position": t.localPosition = (Vector3)Parse(typeof(Vector3), value); break;
                    case "rotation": t.localRotation = Quaternion.Euler((Vector3)Parse(typeof(Vector3), value)); break;
                    case "scale": t.localScale = (Vector3)Parse(typeof(Vector3), value); break;
                    case "component":
                        Component c = go.AddComponent(Type(value));
                        if (c is MonoBehaviour) Fill(c, 0);
                        ReadMembers(c, lines, ref at, lines[line].indent);
                        break;
                    default: throw new FormatException("asset line: " + lines[line].text);
                }
            }
            return go;
        }

        static void ReadMembers(object target, List<(int indent, string text)> lines, ref int at, int indent)
        {
            while (at < lines.Count && lines[at].indent > indent)
            {
                string[] kv = lines[at].text.Split(' ', 2);
                int line = at++;
                if (kv.Length > 1) { if (target is Component c) c.ReadAssetLine(kv[0], kv[1].Trim()); else SetMember(target, kv[0], kv[1].Trim()); continue; }
                Type type = Member(target, kv[0], out Action<object> set, out Func<object> get);
                Type element = Element(type) ?? type;
                object obj = New(element);
                ReadMembers(obj, lines, ref at, lines[line].indent);
                set(Element(type) == null ? obj : Append(type, get(), new[] { obj }));
            }
        }

        // As Unity's serializer leaves them: serialized arrays and lists empty rather than null, [Serializable] class fields made (7 levels deep at most).
        static object New(Type type)
        {
            object obj = Activator.CreateInstance(type, true);
            Fill(obj, 0);
            return obj;
        }

        static void Fill(object obj, int depth)
        {
            for (Type t = obj.GetType(); depth < 7 && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    Type ft = f.FieldType;
                    if (!Object.Serialized(f) || !Object.Kept(ft) || f.GetValue(obj) != null || ft == typeof(string) || typeof(Object).IsAssignableFrom(ft)) continue;
                    object v = ft.IsArray ? Array.CreateInstance(ft.GetElementType(), 0) : Activator.CreateInstance(ft, true);
                    if (Element(ft) == null) Fill(v, depth + 1);
                    f.SetValue(obj, v);
                }
        }

        // Sets a field or property of a component or [Serializable] object from its text value.
        internal static void SetMember(object target, string key, string value)
        {
            Type type = Member(target, key, out Action<object> set, out Func<object> get);
            Type element = Element(type);
            if (element == null) { Assign(type, value, set); return; }
            string[] items = value.Split(';').Select(s => s.Trim()).ToArray();
            object[] parsed = items.Select(i => element.IsValueType ? Activator.CreateInstance(element) : null).ToArray();
            object list = Append(type, get(), parsed);
            set(list);
            int start = ((IList)list).Count - items.Length;
            for (int i = 0; i < items.Length; i++)
            {
                int index = start + i;
                Assign(element, items[i], v => ((IList)list)[index] = v);
            }
        }

        static void Assign(Type type, string value, Action<object> set)
        {
            if (value.StartsWith("@")) set(Load(value.Substring(1), type));
            else if (value.StartsWith(".") && (typeof(Object).IsAssignableFrom(type)))
                pathRefs.Add(root => set(Find(root, value, type)));
            else set(Parse(type, value));
        }

        static Object Find(GameObject root, string path, Type type)
        {
            Transform t = root.transform;
            foreach (string part in path.Split('/').Skip(1))
                t = t.children.First(c => c.gameObject.name == part);
            return type == typeof(GameObject) ? t.gameObject : t.GetComponent(type);
        }

        static object Parse(Type type, string value)
        {
            if (type == typeof(string)) return value;
            if (type == typeof(bool)) return Bool(value);
            if (type.IsEnum) return Enum.Parse(type, value);
            if (type.IsPrimitive) return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            object[] numbers = value.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(s => (object)float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            return type.GetConstructor(numbers.Select(n => typeof(float)).ToArray()).Invoke(numbers);
        }

        static bool Bool(string value) => value == "1" || value.ToLowerInvariant() == "true";

        static Type Element(Type type) => type.IsArray ? type.GetElementType()
            : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;

        // A copy of the array (or the list itself) with the items added at its end.
        static object Append(Type type, object current, object[] items)
        {
            if (!type.IsArray)
            {
                var list = (IList)(current ?? Activator.CreateInstance(type));
                foreach (object item in items) list.Add(item);
                return list;
            }
            var old = (Array)current ?? Array.CreateInstance(type.GetElementType(), 0);
            Array grown = Array.CreateInstance(type.GetElementType(), old.Length + items.Length);
            old.CopyTo(grown, 0);
            for (int i = 0; i < items.Length; i++) if (items[i] != null) grown.SetValue(items[i], old.Length + i);
            return grown;
        }

        static Type Member(object target, string key, out Action<object> set, out Func<object> get)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                if (t.GetField(key, flags) is FieldInfo f) { set = v => f.SetValue(target, v); get = () => f.GetValue(target); return f.FieldType; }
                if (t.GetProperty(key, flags) is PropertyInfo p && p.CanWrite) { set = v => p.SetValue(target, v); get = () => p.CanRead ? p.GetValue(target) : null; return p.PropertyType; }
            }
            throw new MissingMemberException(target.GetType().Name, key);
        }

        static Type Type(string name) => EngineHost.FindType(name) ?? EngineHost.FindType("UnityEngine." + name)
            ?? throw new TypeLoadException("asset type " + name);
    }
}
