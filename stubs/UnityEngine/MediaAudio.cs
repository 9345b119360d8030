// Stand-in for the Unity engine: audio and legacy animation. Nothing is heard or moved; playback is
// a clock on Time.time, so time, isPlaying and clip lengths behave as in Unity.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AnimationClip : Object
    {
        public float length;
        public WrapMode wrapMode;
    }

    // A running clock: the position in seconds advances with Time.time times the speed while playing.
    internal struct PlayClock
    {
        public bool playing;
        float from, since;

        public float Get(float speed) => playing ? from + (Time.time - since) * speed : from;

        public void Set(float value)
        {
            from = value;
            since = Time.time;
        }
    }

    public class AudioSource : Behaviour
    {
        PlayClock clock;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }

        float Length => clip != null ? clip.length : 0f;

        public float time
        {
            get
            {
                float t = clock.Get(1f);
                return loop && Length > 0f ? t % Length : Mathf.Min(t, Length);
            }
            set => clock.Set(value);
        }

        public bool isPlaying => clock.playing && clip != null && (loop || clock.Get(1f) < Length);

        // Restarts a playing clip; otherwise plays from the time set (the start after a finished run).
        public void Play()
        {
            float t = clock.Get(1f);
            clock.Set(isPlaying || t >= Length ? 0f : t);
            clock.playing = clip != null;
        }

        public void Stop()
        {
            clock.playing = false;
            clock.Set(0f);
        }
    }

    public class AnimationState
    {
        internal PlayClock clock;
        float rate = 1f;

        public AnimationClip clip { get; internal set; }
        public string name { get; internal set; }
        public WrapMode wrapMode { get; set; }
        public float length => clip != null ? clip.length : 0f;

        public float speed
        {
            get => rate;
            set
            {
                clock.Set(clock.Get(rate));
                rate = value;
            }
        }

        public float time
        {
            get => clock.Get(rate);
            set => clock.Set(value);
        }

        internal bool Looping
        {
            get
            {
                WrapMode mode = wrapMode != WrapMode.Default ? wrapMode : clip.wrapMode;
                return mode == WrapMode.Loop || mode == WrapMode.PingPong || mode == WrapMode.ClampForever;
            }
        }

        internal bool Running => clock.playing && (Looping || time < length);
    }

    public class Animation : Behaviour, IEnumerable
    {
        // Stand-in for the clips the component holds (set from a bundle file or by the start's wiring).
        public AnimationClip[] clips = new AnimationClip[0];
        public AnimationClip clip;
        [System.NonSerialized] readonly List<AnimationState> states = new List<AnimationState>();

        List<AnimationState> States
        {
            get
            {
                foreach (AnimationClip c in clips.Concat(new[] { clip }))
                    if (c != null && !states.Any(s => s.name == c.name))
                        states.Add(new AnimationState { clip = c, name = c.name });
                return states;
            }
        }

        public AnimationState this[string name] => States.FirstOrDefault(s => s.name == name);

        public int GetClipCount() => States.Count;

        // Adds the clip under the given name, in place of a clip of that name.
        public void AddClip(AnimationClip clip, string newName)
        {
            States.RemoveAll(s => s.name == newName);
            states.Add(new AnimationState { clip = clip, name = newName });
        }

        public AnimationClip GetClip(string name) => this[name]?.clip;

        public bool isPlaying => States.Any(s => s.Running);

        public bool Play() => clip != null && Play(clip.name);

        // Stops the other states; a state that is not running plays from its time (the start once finished).
        public bool Play(string animation)
        {
            AnimationState state = this[animation];
            if (state == null)
                return false;
            foreach (AnimationState s in States)
                if (s != state)
                    s.clock.playing = false;
            if (!state.Running)
            {
                float t = state.time;
                state.clock.Set(!state.Looping && state.speed > 0f && t >= state.length ? 0f : t);
                state.clock.playing = true;
            }
            return true;
        }

        public void CrossFade(string animation) => Play(animation);

        public void Stop()
        {
            foreach (AnimationState s in States)
            {
                s.clock.playing = false;
                s.clock.Set(0f);
            }
        }

        public IEnumerator GetEnumerator() => States.ToList().GetEnumerator();
    }
}
