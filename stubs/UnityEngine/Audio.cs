// Stand-in for the Unity engine (UnityEngine): AudioSource/AudioListener/AudioSettings on the simulated clock
// (no sound is made), legacy Animation with AnimationStates/AnimationClips/AnimationEvents, Animator, ParticleSystem.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        bool playing, paused;
        float t, delay;
        readonly List<float> oneShots = new List<float>();
        public AudioClip clip;
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying => (playing && !paused) || oneShots.Count > 0;
        public float time
        {
            get => t;
            set => t = clip == null ? 0 : Mathf.Clamp(value, 0, clip.length);
        }
        public int timeSamples
        {
            get => clip == null ? 0 : (int)(t * clip.frequency);
            set => time = clip == null ? 0 : (float)value / clip.frequency;
        }
        public void Play()
        {
            if (clip == null) return;
            if (playing && !paused && delay <= 0) t = 0;
            playing = true; paused = false; delay = 0;
        }
        public void PlayDelayed(float seconds) { Play(); delay = Mathf.Max(0, seconds); }
        public void PlayOneShot(AudioClip c) => PlayOneShot(c, 1f);
        /// <summary>
        /// volumeScale is ignored and nothing is heard; unlike Unity, which plays the clip scaled
        /// by it, this only counts the clip's length down so isPlaying stays true until it ends.
        /// </summary>
        public void PlayOneShot(AudioClip c, float volumeScale) { if (c != null) oneShots.Add(c.length); }
        public void Pause() { if (playing) paused = true; }
        public void UnPause() => paused = false;
        public void Stop() { playing = paused = false; t = 0; delay = 0; oneShots.Clear(); }

        /// <summary>
        /// Unlike a Unity source playing in real time, time moves only when this is called;
        /// leftover delay is spent first, so delay 0.2 and dt 0.5 advance time by 0.3 times pitch.
        /// </summary>
        internal void Tick(float dt)
        {
            if (!enabled) return;
            for (int i = oneShots.Count - 1; i >= 0; i--) if ((oneShots[i] -= dt) <= 0) oneShots.RemoveAt(i);
            if (!playing || paused || clip == null) return;
            if (delay > 0) { delay -= dt; if (delay > 0) return; dt = -delay; delay = 0; }
            t += dt * pitch;
            if (t >= clip.length)
            {
                if (loop && clip.length > 0) t %= clip.length;
                else { playing = false; t = 0; }
            }
        }
        internal override void EngineEnable() { if (playOnAwake && clip != null) Play(); }
        internal override void EngineDisable() => Stop();
        internal override void AfterClone() { playing = paused = false; t = delay = 0; oneShots.Clear(); }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }

    public static class AudioSettings
    {
        public static double dspTime => Time.realClock;
    }

    public sealed class AnimationClip : Object
    {
        internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
        public AnimationClip() { }
        public float length { get; set; }
        public WrapMode wrapMode { get; set; }
        public void AddEvent(AnimationEvent e) => events.Add(e);
    }

    public sealed class AnimationEvent
    {
        public float time;
        public string functionName;
        public string stringParameter;
        public float floatParameter;
        public int intParameter;
        public Object objectReferenceParameter;
    }

    public sealed class AnimationState
    {
        internal Animation owner;
        WrapMode? wrap;
        public AnimationClip clip { get; internal set; }
        public string name { get; internal set; }
        public bool enabled { get; set; }
        public float speed { get; set; } = 1f;
        public float time { get; set; }
        public int layer { get; set; }
        public float length => clip.length;
        public WrapMode wrapMode
        {
            get => wrap ?? (clip.wrapMode != WrapMode.Default ? clip.wrapMode : owner.wrapMode);
            set => wrap = value;
        }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        internal List<AnimationState> states = new List<AnimationState>();
        AnimationClip defaultClip;
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public AnimationClip clip
        {
            get => defaultClip;
            set { defaultClip = value; if (value != null && this[value.name] == null) AddClip(value, value.name); }
        }
        public AnimationState this[string name] => states.FirstOrDefault(s => s.name == name);
        public bool isPlaying => states.Any(s => s.enabled);
        public void AddClip(AnimationClip c, string newName)
        {
            if (c == null) return;
            states.RemoveAll(s => s.name == newName);
            states.Add(new AnimationState { owner = this, clip = c, name = newName });
        }
        public bool Play() => defaultClip != null && Play(defaultClip.name);
        public bool Play(string name)
        {
            var st = this[name];
            if (st == null) { Debug.Log($"The animation state {name} could not be played because it couldn't be found!"); return false; }
            if (go == null || !go.activeInHierarchy) return false;
            foreach (var s in states) if (s != st && s.layer == st.layer && s.enabled) { s.enabled = false; s.time = 0; }
            st.enabled = true;
            return true;
        }
        public void Stop() { foreach (var s in states) { s.enabled = false; s.time = 0; } }
        public void Rewind() { foreach (var s in states) s.time = 0; }
        public IEnumerator GetEnumerator() => states.ToList().GetEnumerator();

        internal void Tick(float dt)
        {
            if (!enabled) return;
            foreach (var s in states.ToList())
            {
                if (!s.enabled || s.clip == null) continue;
                float before = s.time, len = s.clip.length;
                s.time += dt * s.speed;
                foreach (var e in s.clip.events)
                    if (e.time > before && e.time <= s.time || (before == 0 && e.time == 0))
                        FireEvent(e);
                if (s.time < len) continue;
                var w = s.wrapMode;
                // PingPong wraps to the start like Loop here, while Unity plays it backwards on
                // alternate passes.
                if (w == WrapMode.Loop || w == WrapMode.PingPong) s.time = len > 0 ? s.time % len : 0;
                else if (w == WrapMode.ClampForever) s.time = len;
                else { s.enabled = false; s.time = 0; }
            }
        }

        void FireEvent(AnimationEvent e)
        {
            // Unity passes the parameter whose type the receiving method takes; this picks the
            // first set one in object, string, float, int order, so an event with float 0 and int
            // 0 sends no argument.
            object arg = e.objectReferenceParameter ?? (object)e.stringParameter ?? (e.floatParameter != 0 ? e.floatParameter : (object)e.intParameter);
            bool hasArg = e.objectReferenceParameter != null || e.stringParameter != null || e.floatParameter != 0 || e.intParameter != 0;
            UnityPlayer.Send(gameObject, e.functionName, arg, hasArg, SendMessageOptions.RequireReceiver, false);
        }

        internal override void EngineEnable() { if (playAutomatically && defaultClip != null) Play(); }
        internal override void AfterClone()
        {
            states = states.Select(s => new AnimationState { owner = this, clip = s.clip, name = s.name, speed = s.speed, layer = s.layer }).ToList();
        }
    }

    public sealed class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        /// <summary>
        /// Only stores the value; unlike Unity's Animator, nothing drives a state machine from it.
        /// </summary>
        public void SetFloat(string name, float value) => parameters[name] = value;
    }

    public sealed class ParticleSystem : Component
    {
        float t;
        public bool isPlaying { get; private set; }
        public bool loop { get; set; } = true;
        public float duration { get; set; } = 5f;
        public bool playOnAwake { get; set; } = true;
        public void Play() { isPlaying = true; t = 0; }
        internal void Tick(float dt)
        {
            if (!isPlaying) return;
            t += dt;
            if (!loop && t >= duration) isPlaying = false;
        }
        internal override void EngineEnable() { if (playOnAwake) Play(); }
    }
}
