// Stand-in for the Unity engine: sound, animation, physics bodies, cameras, lights, the terrain and
// renderers. Nothing is played or drawn; each keeps what it was last told so that a host can read it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        /// <summary>Every clip played, with its volume, in order.</summary>
        public readonly List<KeyValuePair<AudioClip, float>> Played = new List<KeyValuePair<AudioClip, float>>();
        /// <summary>Clips played at a point through PlayClipAtPoint, with their volume.</summary>
        public static readonly List<KeyValuePair<AudioClip, float>> PlayedAtPoint = new List<KeyValuePair<AudioClip, float>>();

        /// <summary>
        /// isPlaying stays true here until Stop is called, even after the clip would have ended,
        /// unlike Unity, which clears it when playback finishes.
        /// </summary>
        public void Play() { isPlaying = clip != null; Played.Add(new KeyValuePair<AudioClip, float>(clip, volume)); }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip oneShot, float volumeScale) { Played.Add(new KeyValuePair<AudioClip, float>(oneShot, volumeScale)); }
        public static void PlayClipAtPoint(AudioClip oneShot, Vector3 position, float volume = 1f)
        {
            PlayedAtPoint.Add(new KeyValuePair<AudioClip, float>(oneShot, volume));
        }
    }

    public class Animator : Behaviour
    {
        /// <summary>Triggers set and not yet read by the host.</summary>
        public readonly List<string> Triggers = new List<string>();
        public readonly Dictionary<string, bool> Bools = new Dictionary<string, bool>();
        public readonly Dictionary<string, float> Floats = new Dictionary<string, float>();

        public void SetTrigger(string name) { Triggers.Add(name); }
        public void SetBool(string name, bool value) { Bools[name] = value; }
        public bool GetBool(string name) { bool v; return Bools.TryGetValue(name, out v) && v; }
        public void SetFloat(string name, float value) { Floats[name] = value; }
        public float GetFloat(string name) { float v; return Floats.TryGetValue(name, out v) ? v : 0f; }

        /// <summary>As in Unity, a disabled animator's parameters go back to their defaults.</summary>
        void OnDisable() { Bools.Clear(); Floats.Clear(); }
    }

    public class Animation : Behaviour
    {
        /// <summary>Every clip played, by name, in order.</summary>
        public readonly List<string> Played = new List<string>();
        /// <summary>
        /// This stub always returns true, unlike Unity, which returns false when the named clip
        /// can't be played.
        /// </summary>
        public bool Play(string animation) { Played.Add(animation); return true; }
    }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true, isKinematic;
        /// <summary>Every force added, in order.</summary>
        public readonly List<Vector3> Forces = new List<Vector3>();
        /// <summary>
        /// This stub ignores the mode and never changes velocity, unlike Unity, where the force
        /// changes the body's velocity in the physics step.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { Forces.Add(force); }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }
    public class BoxCollider : Collider { }
    public class CapsuleCollider : Collider { }

    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class Terrain : Behaviour
    {
        public static Terrain activeTerrain { get; set; }
        public float detailObjectDensity = 1f;
        void OnEnable() { activeTerrain = this; }
        void OnDisable() { if (activeTerrain == this) activeTerrain = null; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Texture : Object
    {
    }
    public class Texture2D : Texture
    {
        public Texture2D() { }
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Material() { }
        /// <summary>A copy of source, with its color and parameters.</summary>
        public Material(Material source) { color = source.color; floats = new Dictionary<string, float>(source.floats); colors = new Dictionary<string, Color>(source.colors); }
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { float v; return floats.TryGetValue(name, out v) ? v : 0f; }
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public void SetColor(string name, Color value) { colors[name] = value; }
        public Color GetColor(string name) { Color v; return colors.TryGetValue(name, out v) ? v : Color.white; }
    }

    public class GUIElement : Behaviour { }

    public class GUITexture : GUIElement
    {
        public Texture texture;
        public Rect pixelInset;
    }
}
