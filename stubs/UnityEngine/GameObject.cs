// Stand-in for Unity 3.5's GameObject: components, Find by name, tag, layer, active, SetActiveRecursively, SendMessage by reflection.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true, keep, isAsset;
        public readonly Transform transform;
        public GameObject gameObject => this;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool register)
        {
            this.name = name;
            transform = (Transform)Attach(new Transform());
            isAsset = EngineHost.loadingAsset;
            if (register) Register();
        }

        internal void Register()
        {
            if (!isAsset) EngineHost.objects.Add(this);
        }

        internal bool Live => !isAsset && !destroyed;

        internal Component Attach(Component c)
        {
            c.go = this;
            components.Add(c);
            return c;
        }

        // Awake comes when the object is active (deferred while a scene is being built).
        internal void WakeAll()
        {
            foreach (Component c in components.ToArray()) c.Wake();
        }

        public bool active
        {
            get => activeSelf;
            set
            {
                bool was = activeSelf;
                activeSelf = value;
                if (!value && was && Live) foreach (Component c in components.ToArray()) if (c is MonoBehaviour mb && mb.enabled) c.Disabled();
                if (!value || !Live) return;
                foreach (Component c in components.ToArray())
                    if (!c.awoken) c.Wake();
                    else if (!was) c.Enabled();
            }
        }

        public void SetActiveRecursively(bool state)
        {
            active = state;
            foreach (Transform child in transform.children.ToArray()) child.gameObject.SetActiveRecursively(state);
        }

        public Component AddComponent(Type componentType)
        {
            Component c = Attach((Component)Activator.CreateInstance(componentType, true));
            if (active && Live) c.Wake();
            return c;
        }

        public Component AddComponent(string className) => AddComponent(EngineHost.FindType(className));

        public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c));

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        // Self first, then the children depth first; inactive objects are skipped.
        IEnumerable<Component> InChildren(Type type)
        {
            if (!active) yield break;
            foreach (Component c in components)
                if (type.IsInstanceOfType(c)) yield return c;
            foreach (Transform child in transform.children)
                foreach (Component c in child.gameObject.InChildren(type)) yield return c;
        }

        public Component GetComponentInChildren(Type type) => InChildren(type).FirstOrDefault();

        public T[] GetComponentsInChildren<T>() where T : Component => InChildren(typeof(T)).Cast<T>().ToArray();

        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) received |= EngineHost.Call(mb, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// The whole name is compared, so a path with '/' finds nothing here, while Unity walks the
        /// hierarchy along such a path.
        /// </summary>
        public static GameObject Find(string name) =>
            EngineHost.objects.FirstOrDefault(g => g.Live && g.active && g.name == name);
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
