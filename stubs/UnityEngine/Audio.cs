// Stand-in for Unity's sound (AudioClip, AudioSource): nothing is heard; a source plays its clip over the clip's length.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; internal set; } = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public bool playOnAwake = true;
        float time;
        bool playing, paused;

        public bool isPlaying => playing;

        // from the start, or on from where Pause left it
        public void Play()
        {
            if (!paused) time = 0;
            paused = false;
            playing = clip != null;
        }

        public void Stop() { playing = paused = false; time = 0; }

        public void Pause()
        {
            if (playing) { playing = false; paused = true; }
        }

        internal override void OnEngineAwake()
        {
            if (playOnAwake && clip != null) Play();
        }

        // once a frame after Update
        internal static void Step(float dt)
        {
            foreach (var a in EngineHost.Live<AudioSource>())
            {
                if (!a.playing) continue;
                a.time += dt;
                if (a.time < a.clip.length) continue;
                if (a.loop && a.clip.length > 0) a.time %= a.clip.length;
                else a.Stop();
            }
        }
    }
}
