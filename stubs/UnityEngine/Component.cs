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

        public AudioSource audio => GetComponent<AudioSource>();
        public Renderer renderer => GetComponent<Renderer>();
        public Collider collider => GetComponent<Collider>();
        public Camera camera => GetComponent<Camera>();
        public Animation animation => GetComponent<Animation>();

        public Component GetComponent(Type type) => go.GetComponent(type);
        public T GetComponent<T>() where T : Component => go.GetComponent<T>();
        public Component GetComponent(string type) => go.GetComponent(type);
        public Component GetComponentInChildren(Type type) => go.GetComponentInChildren(type);
        public T GetComponentInChildren<T>() where T : Component => go.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() where T : Component => go.GetComponentsInChildren<T>();

        public void SendMessage(string methodName) => go.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => go.SendMessage(methodName, value);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => go.SendMessage(methodName, value, options);

        internal void Wake()
        {
            if (awoken || EngineHost.loadingScene) return;
            awoken = true;
            OnEngineAwake();
            if (this is MonoBehaviour) EngineHost.Call(this, "Awake", null);
        }

        // Hooks for the built-in components: coming alive, after a memberwise clone, and a line of the asset text form.
        internal virtual void OnEngineAwake() { }

        internal virtual void AfterClone(Component source) { }

        internal virtual void ReadAssetLine(string key, string value) => Resources.SetMember(this, key, value);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }
}
