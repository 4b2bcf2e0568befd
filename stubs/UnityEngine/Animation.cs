// Stand-in for Unity's legacy animation (Animation, AnimationState, AnimationClip, AnimationEvent): clips are a name and a length played over time; nothing moves, events fire when their time passes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public class AnimationEvent
    {
        public string functionName = "";
        public string stringParameter = "";
        public int intParameter;
        public Object objectReferenceParameter;
        public float time;
    }

    // an asset: every Animation playing it shares its events
    public class AnimationClip : Object
    {
        public float length;
        List<AnimationEvent> eventList = new List<AnimationEvent>();

        public AnimationEvent[] events { get => eventList.ToArray(); set => eventList = new List<AnimationEvent>(value); }

        public void AddEvent(AnimationEvent evt) => eventList.Add(evt);
    }

    public class AnimationState
    {
        public string name;
        public float speed = 1f;
        public float time;
        public float weight;
        public bool enabled;
        internal AnimationClip clip;
        internal float fadeLength; // > 0 while fading out after a CrossFade

        public float length => clip.length;

        internal AnimationState Copy() => (AnimationState)MemberwiseClone();

        internal void Stop() { enabled = false; time = 0; weight = 0; fadeLength = 0; }
    }

    public class Animation : Behaviour, IEnumerable
    {
        public AnimationClip clip;
        public bool playAutomatically = true;
        List<AnimationState> states = new List<AnimationState>();

        public AnimationState this[string name] => states.Find(s => s.name == name);

        public bool isPlaying => states.Exists(s => s.enabled);

        public bool IsPlaying(string name) => this[name]?.enabled == true;

        public AnimationClip GetClip(string name) => this[name]?.clip;

        public IEnumerator GetEnumerator() => states.GetEnumerator();

        public void AddClip(AnimationClip clip, string newName)
        {
            states.RemoveAll(s => s.name == newName);
            states.Add(new AnimationState { name = newName, clip = clip });
        }

        // the others stop; a state already playing goes on without rewinding
        public bool Play(string animation)
        {
            var state = this[animation];
            if (state == null) return false;
            foreach (var s in states)
                if (s != state) s.Stop();
            state.enabled = true;
            state.weight = 1f;
            state.fadeLength = 0;
            return true;
        }

        // the others fade out over fadeLength, then stop
        public void CrossFade(string animation, float fadeLength = 0.3f)
        {
            var state = this[animation];
            if (state == null) return;
            foreach (var s in states)
                if (s != state && s.enabled) s.fadeLength = fadeLength;
            state.enabled = true;
            state.weight = 1f;
            state.fadeLength = 0;
        }

        public void Stop() { foreach (var s in states) s.Stop(); }

        internal override void OnEngineAwake()
        {
            if (playAutomatically && clip != null) Play(clip.name);
        }

        // each state is the copy's own; the clips stay shared
        internal override void AfterClone(Component source)
        {
            states = states.Select(s => s.Copy()).ToList();
        }

        // asset line "clip NAME LENGTH": adds a clip; the first is the default clip
        internal override void ReadAssetLine(string key, string value)
        {
            if (key != "clip") { base.ReadAssetLine(key, value); return; }
            var part = value.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var c = new AnimationClip { name = part[0], length = float.Parse(part[1], CultureInfo.InvariantCulture) };
            AddClip(c, c.name);
            if (clip == null) clip = c;
        }

        // once a frame after Update: advance the playing states, fire their events, end the clips played through
        internal static void Step(float dt)
        {
            foreach (var a in EngineHost.Live<Animation>().ToList())
                if (a.enabled)
                    foreach (var s in a.states.ToList())
                        if (s.enabled) a.Advance(s, dt);
        }

        void Advance(AnimationState s, float dt)
        {
            if (s.fadeLength > 0)
            {
                s.weight -= dt / s.fadeLength;
                if (s.weight <= 0) { s.Stop(); return; }
            }
            float len = s.length, t0 = s.time, t1 = t0 + dt * s.speed;
            s.time = t1;
            bool ends = t1 >= len;
            foreach (var e in s.clip.events.ToList())
                if (e.time >= t0 && (e.time < t1 || ends && e.time <= len)) Fire(e);
            if (ends) s.Stop();
        }

        void Fire(AnimationEvent e) => gameObject.SendMessage(e.functionName, e, SendMessageOptions.DontRequireReceiver);
    }
}
