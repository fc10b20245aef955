// Stand-in for the game engine (UnityEngine): renderers, sound, particles, animator, canvas and
// camera, holding the state that src/ sets and reads. Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class Material : Object
    {
        public Material(string name) { this.name = name; }
    }

    /// <summary>A sound; length in seconds is set by the host (0: it plays until stopped).</summary>
    public class AudioClip : Object
    {
        public float length;

        public AudioClip(string name, float length = 0f) { this.name = name; this.length = length; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Canvas : Behaviour { }

    /// <summary>Play and Stop set isPlaying; a clip with a length stops once it has passed.</summary>
    public class AudioSource : Behaviour
    {
        private static readonly List<AudioSource> playing = new List<AudioSource>();
        public AudioClip clip;
        [NonSerialized] private float endsAt;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            endsAt = clip != null && clip.length > 0 ? Time.unscaledTime + clip.length : float.MaxValue;
            if (!playing.Contains(this)) playing.Add(this);
        }

        public void Stop() { isPlaying = false; }

        internal static void Tick()
        {
            foreach (AudioSource source in playing.ToArray())
                if (source.destroyed || source.endsAt <= Time.unscaledTime + 1e-5f)
                {
                    source.isPlaying = false;
                    playing.Remove(source);
                }
        }
    }

    /// <summary>Play and Stop set isPlaying; a system with a duration stops once it has passed.</summary>
    public class ParticleSystem : Component
    {
        public float duration;
        [NonSerialized] private float startedAt;
        [NonSerialized] private bool played;

        public bool isPlaying { get { return played && (duration <= 0 || Time.time < startedAt + duration); } }

        public void Play() { played = true; startedAt = Time.time; }

        public void Stop() { played = false; }
    }

    /// <summary>Records the triggers it is given; animation events are sent by the host.</summary>
    public class Animator : Behaviour
    {
        [NonSerialized] public readonly List<string> triggers = new List<string>();

        public void SetTrigger(string name) { triggers.Add(name); }
    }

    public class Camera : Behaviour
    {
        /// <summary>The camera on the object tagged "MainCamera".</summary>
        public static Camera main
        {
            get { return Engine.Live().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }

        /// <summary>Screen and world share units here: x and y stay as they are.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }
}
