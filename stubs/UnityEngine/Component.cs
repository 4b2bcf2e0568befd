// Stand-in for Unity 3.5's Component, Behaviour and MonoBehaviour: the owner's shortcuts, enabled, and the lifecycle state the frame loop drives.
using System;

namespace UnityEngine
{
    public partial class Component : Object
    {
        internal GameObject go;
        internal bool awoken, started;

        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }
        public string tag { get => go.tag; set => go.tag = value; }

        public AudioSource audio => go.GetComponent<AudioSource>();
        public Renderer renderer => go.GetComponent<Renderer>();
        public Collider collider => go.GetComponent<Collider>();
        public Camera camera => go.GetComponent<Camera>();

        public Component GetComponent(Type type) => go.GetComponent(type);
        public Component GetComponent(string type) => go.GetComponent(type);
        public Component GetComponentInChildren(Type type) => go.GetComponentInChildren(type);

        public void SendMessage(string methodName, object value, SendMessageOptions options) => go.SendMessage(methodName, value, options);

        internal void Wake()
        {
            if (awoken || EngineHost.loadingScene) return;
            awoken = true;
            OnEngineAwake();
            if (this is MonoBehaviour) EngineHost.Call(this, "Awake", null);
            Enabled();
        }

        // OnEnable: after Awake, and when an enabled script's object or the script itself is switched on.
        internal void Enabled()
        {
            if (this is MonoBehaviour mb && mb.enabled) EngineHost.Call(this, "OnEnable", null);
        }

        // OnDisable: when an awake, enabled script is switched off, its object deactivated, or it is destroyed.
        internal void Disabled()
        {
            if (this is MonoBehaviour && awoken) EngineHost.Call(this, "OnDisable", null);
        }

        // Hooks for the built-in components: coming alive, after a memberwise clone, and a line of the asset text form.
        internal virtual void OnEngineAwake() { }

        internal virtual void AfterClone(Component source) { }

        internal virtual void ReadAssetLine(string key, string value) => Resources.SetMember(this, key, value);
    }

    public class Behaviour : Component
    {
        internal bool on = true;

        public bool enabled
        {
            get => on;
            set
            {
                bool was = on;
                on = value;
                if (value && !was && awoken && go.active && go.Live) Enabled();
                if (!value && was && go.active && go.Live) Disabled();
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
    }
}
