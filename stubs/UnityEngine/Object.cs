// Stand-in for Unity's UnityEngine.Object: names, Instantiate (clones a hierarchy, remapping references), Destroy at the end of the frame, DontDestroyOnLoad, and `== null` once destroyed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objName;
        internal bool destroyed;

        public virtual string name { get => objName; set => objName = value; }

        static bool Dead(Object o) => o is null || o.destroyed;

        public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Dead(o);
        public override bool Equals(object o) => o is Object u ? this == u : o is null && destroyed;
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj)
        {
            if (obj) EngineHost.pendingDestroy.Add(obj);
        }

        /// <summary>
        /// The target is cast to GameObject, so passing a component throws here, whereas Unity also
        /// accepts a component and keeps its GameObject's hierarchy.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).transform.root.gameObject.keep = true;
        }

        public static Object Instantiate(Object original) => Instantiate(original, null, null);

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Instantiate(original, (object)position, rotation);

        static Object Instantiate(Object original, object position, Quaternion? rotation)
        {
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                Object copy = (Object)original.MemberwiseClone();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(srcGo, null, map);
            clone.name = srcGo.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component src && !(src is Transform)) CopyFields(src, (Component)pair.Value, map);
            if (position != null) clone.transform.position = (Vector3)position;
            if (rotation != null) clone.transform.rotation = rotation.Value;
            foreach (var pair in map)
                if (pair.Value is GameObject g) g.Register();
            foreach (var pair in map)
                if (pair.Value is GameObject g && g.active) g.WakeAll();
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name, false) { tag = src.tag, layer = src.layer };
            go.activeSelf = src.active;
            map[src] = go;
            Transform t = go.transform, s = src.transform;
            map[s] = t;
            t.localPosition = s.localPosition;
            t.localRotation = s.localRotation;
            t.localScale = s.localScale;
            if (parent != null) t.SetParentLocal(parent);
            foreach (Component c in src.components)
                if (!(c is Transform)) map[c] = go.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            foreach (Transform child in s.children) CloneTree(child.gameObject, t, map);
            return go;
        }

        // MonoBehaviours get their serialized fields (deep copies of arrays, lists and [Serializable] classes); built-in components every field, then AfterClone.
        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            bool script = src is MonoBehaviour;
            for (Type t = src.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!script) f.SetValue(dst, Remap(f.GetValue(src), map, false));
                    else if (Serialized(f) && Kept(f.FieldType)) f.SetValue(dst, Remap(f.GetValue(src), map, true));
            if (src is Behaviour b) ((Behaviour)dst).on = b.on;
            if (!script) dst.AfterClone(src);
        }

        // The field types Unity serializes; fields of other types keep what the constructor made.
        internal static bool Kept(Type t) => t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
            || (t.IsArray ? Kept(t.GetElementType()) : t.IsGenericType ? t.GetGenericTypeDefinition() == typeof(List<>) && Kept(t.GetGenericArguments()[0])
            : t.IsSerializable && !t.IsAbstract && !(t.Namespace ?? "").StartsWith("System"));

        internal static bool Serialized(FieldInfo f) => !f.IsStatic && !f.IsNotSerialized && !f.IsInitOnly && f.IsPublic;

        static object Remap(object v, Dictionary<Object, Object> map, bool deep)
        {
            if (v is Object o) return o is not null && map.TryGetValue(o, out Object m) ? m : v;
            // A null field of a [Serializable] class type stays null in the clone, whereas Unity's
            // serializer, which keeps no null for such classes, gives the clone a new instance.
            if (v == null || !deep || v is string || v.GetType().IsValueType) return v;
            Type type = v.GetType();
            if (v is Array a)
            {
                Array copy = Array.CreateInstance(type.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map, true), i);
                return copy;
            }
            if (v is IList list && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(type);
                foreach (object item in list) copy.Add(Remap(item, map, true));
                return copy;
            }
            // The copy takes the value's runtime type, whereas Unity serializes by the field's
            // declared type and so would turn a derived object into one of the base type.
            object obj = Activator.CreateInstance(type, true);
            foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (Serialized(f) && Kept(f.FieldType)) f.SetValue(obj, Remap(f.GetValue(v), map, true));
            return obj;
        }
    }
}
