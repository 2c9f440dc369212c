// Stand-in for the Unity engine (UnityEngine): legacy animation. Clips are art, so each clip is a blank
// placeholder of a fixed length; states play, queue and run out with the simulated clock.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum QueueMode { CompleteOthers, PlayNow }

    public sealed class AnimationState
    {
        public string name;
        public float time;
        public float speed = 1f;
        public float length;
        public int layer;
        public bool enabled;
    }

    public class Animation : Behaviour, IEnumerable
    {
        /// <summary>Length in seconds of every placeholder clip.</summary>
        public static float clipLength = 1f;
        private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        private readonly List<string> queue = new List<string>();

        public AnimationState this[string name]
        {
            get
            {
                // A name with no state yet makes a new placeholder state here, while Unity's
                // indexer returns null for a clip the component does not have.
                if (!states.TryGetValue(name, out AnimationState s))
                    states[name] = s = new AnimationState { name = name, length = clipLength };
                return s;
            }
        }

        private bool AnyPlaying(int layer)
        {
            foreach (AnimationState s in states.Values) if (s.enabled && s.layer == layer) return true;
            return false;
        }

        /// <summary>Plays the clip from where it stands, stopping the others of its layer.</summary>
        public bool Play(string name)
        {
            AnimationState state = this[name];
            foreach (AnimationState s in states.Values)
                if (s != state && s.layer == state.layer && s.enabled) { s.enabled = false; s.time = 0; }
            queue.RemoveAll(q => this[q].layer == state.layer);
            state.enabled = true;
            return true;
        }

        public void CrossFade(string name) => Play(name);
        /// <summary>
        /// The fade length is ignored and the switch is instant here; Unity blends the clips over
        /// that time.
        /// </summary>
        public void CrossFade(string name, float fadeLength) => Play(name);

        public AnimationState PlayQueued(string name) => PlayQueued(name, QueueMode.CompleteOthers);

        public AnimationState PlayQueued(string name, QueueMode mode)
        {
            if (mode == QueueMode.PlayNow || !AnyPlaying(this[name].layer)) Play(name);
            else queue.Add(name);
            return this[name];
        }

        public AnimationState CrossFadeQueued(string name, float fadeLength, QueueMode mode) => PlayQueued(name, mode);

        public bool IsPlaying(string name) => states.TryGetValue(name, out AnimationState s) && s.enabled;

        public IEnumerator GetEnumerator() => new List<AnimationState>(states.Values).GetEnumerator();

        internal void Tick(float dt)
        {
            foreach (AnimationState s in new List<AnimationState>(states.Values))
            {
                if (!s.enabled) continue;
                s.time += dt * s.speed;
                // Every state stops at its end here whatever its wrap mode; Unity would keep a
                // looping clip playing.
                if ((s.speed >= 0 && s.time < s.length) || (s.speed < 0 && s.time > 0)) continue;
                s.enabled = false;
                s.time = 0;
                int next = queue.FindIndex(q => this[q].layer == s.layer);
                if (next >= 0)
                {
                    string name = queue[next];
                    queue.RemoveAt(next);
                    Play(name);
                }
            }
        }

        internal override Component CloneComponent()
        {
            var copy = new Animation { enabled = enabled };
            foreach (AnimationState s in states.Values)
                copy.states[s.name] = new AnimationState { name = s.name, length = s.length, speed = s.speed, layer = s.layer };
            return copy;
        }
    }
}
