// Stand-in for Unity's rendering, text, particle and audio components. Nothing is drawn or heard: each holds its
// values (enabled, colour, text, playing) for the host to print, and an AudioSource prints what starts playing.
namespace UnityEngine
{
    /// <summary>
    /// Renderer.material here makes a new white material named after the renderer, not the copy of
    /// the shared material that Unity gives.
    /// </summary>
    public class Material : Object
    {
        public Color color = Color.white;
    }
    public class Texture2D : Object { }
    public class Sprite : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;
        [System.NonSerialized] Material instance;
        // As in Unity, each renderer has a material of its own.
        public Material material { get { return instance ?? (instance = new Material { name = name }); } set { instance = value; } }
    }
    public class MeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class ParticleSystem : Component
    {
        bool playing;
        public bool loop = true;
        public float startSize = 1f;
        public Color startColor = Color.white;
        public bool isPlaying { get { return playing; } }
        public bool isStopped { get { return !playing; } }
        public void Play() { playing = true; }
        public void Stop() { playing = false; }
    }

    // Unity 4's legacy particles.
    public class ParticleEmitter : Component { public bool emit; }
    public class ParticleAnimator : Component { public Color[] colorAnimation = { Color.white, Color.white, Color.white, Color.white, Color.white }; }

    public class AudioClip : Object
    {
        public float length = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        float startedAt = -1f, until = -1f;

        public bool isPlaying { get { return startedAt >= 0 && (loop || Time.realtimeSinceStartup < until); } }
        public void Play() { PlayDelayed(0f); }
        public void PlayDelayed(float delay)
        {
            startedAt = Time.realtimeSinceStartup + delay;
            until = startedAt + (clip != null ? clip.length : 0f);
            Engine.Print("[sound] " + name + (clip != null && clip.name != name ? " (" + clip.name + ")" : ""));
        }
        public void PlayOneShot(AudioClip c)
        {
            Engine.Print("[sound] " + (c != null ? c.name : name));
        }
        public void Stop()
        {
            if (isPlaying) Engine.Print("[sound] " + name + " stopped");
            startedAt = -1f;
        }
    }
}
