// Stand-in for UnityEngine's built-in components and assets: they hold the values the scripts set
// (Animator parameters and states, AudioSource clip and playing) and nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        internal Dictionary<string, object> parameters = new Dictionary<string, object>();
        internal Dictionary<int, string> states = new Dictionary<int, string>();

        public void SetBool(string name, bool value) { parameters[name] = value; }

        public void SetFloat(string name, float value) { parameters[name] = value; }

        public void SetInteger(string name, int value) { parameters[name] = value; }

        public int GetInteger(string name)
        {
            object value;
            return parameters.TryGetValue(name, out value) && value is int ? (int)value : 0;
        }

        /// <summary>
        /// The trigger stays set here because no state machine runs; in Unity a transition consumes
        /// it.
        /// </summary>
        public void SetTrigger(string name) { parameters[name] = true; }

        public void Play(string stateName) { Play(stateName, 0); }

        public void Play(string stateName, int layer) { states[layer] = stateName; }

        public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration, int layer) { states[layer] = stateName; }
    }

    public class AudioSource : Behaviour
    {
        internal bool isPlaying;

        public AudioClip clip { get; set; }

        /// <summary>
        /// isPlaying stays true here after the clip would end, unlike Unity, where it turns false
        /// when playback finishes.
        /// </summary>
        public void Play() { isPlaying = true; }
    }

    public class Light : Behaviour
    {
        public float intensity { get; set; }
    }

    public class Camera : Behaviour
    {
    }

    public class Canvas : Behaviour
    {
    }

    public class CanvasGroup : Behaviour
    {
        public bool blocksRaycasts { get; set; }
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public class Rigidbody : Component
    {
        public float drag { get; set; }
    }

    public class Renderer : Component
    {
        public Material material { get; set; }
    }

    public class ParticleSystem : Component
    {
        public float duration { get; internal set; }
    }

    public sealed class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public class Material : Object
    {
    }

    public class Texture : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class Font : Object
    {
    }
}
