// Plain stand-in for the Unity engine's Animation, AnimationClip and AnimationEvent (not the engine's code): clips move nothing, they only keep time and fire their events.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationEvent
    {
        public float time;
        public string functionName;
    }

    public class AnimationClip : Object
    {
        public float length;
        internal readonly List<AnimationEvent> events = new List<AnimationEvent>();

        public void AddEvent(AnimationEvent evt)
        {
            events.Add(evt);
        }
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationClip> states = new Dictionary<string, AnimationClip>();
        AnimationClip playing;
        float time;

        public void AddClip(AnimationClip clip, string newName)
        {
            states[newName] = clip;
        }

        public bool Play(string clipName)
        {
            states.TryGetValue(clipName, out playing);
            time = 0;
            return playing != null;
        }

        public void CrossFade(string clipName, float fadeLength)
        {
            Play(clipName);
        }

        /// <summary>Sends each event whose time passes in this step to the GameObject; a clip stops at its end.</summary>
        internal void Advance(float dt)
        {
            if (playing == null)
            {
                return;
            }
            AnimationClip clip = playing;
            float from = time;
            time += dt;
            foreach (AnimationEvent e in clip.events)
            {
                if (e.time >= from && e.time < time)
                {
                    gameObject.SendMessage(e.functionName);
                }
            }
            if (time >= clip.length && playing == clip)
            {
                playing = null;
            }
        }
    }
}
