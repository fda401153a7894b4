// Stand-in for Unity's rendering, animation, audio and physics pieces: plain components with the members the game
// calls. Nothing is drawn; an animation clip has a fixed length so that timing code runs.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

    public class AnimationClip : Object
    {
        public float length = 1f;
        public WrapMode wrapMode;
    }

    public class AnimationState
    {
        public string name;
        public float speed = 1f, time, length = 1f;
        public WrapMode wrapMode;
        public bool enabled;
        public AnimationClip clip;
    }

    public class Animation : Behaviour
    {
        public WrapMode wrapMode;
        public bool playAutomatically = true;
        public AnimationClip clip;
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;

        public AnimationState this[string name] { get { return State(name); } }
        AnimationState State(string name)
        {
            if (!states.TryGetValue(name, out AnimationState s))
                states[name] = s = new AnimationState { name = name, clip = new AnimationClip { name = name } };
            return s;
        }
        public AnimationClip GetClip(string name) { return State(name).clip; }
        public void AddClip(AnimationClip c, string name) { State(name).clip = c; }
        public int GetClipCount() { return states.Count; }
        public bool Play() { return clip != null && Play(clip.name); }
        public bool Play(string animation) { playing = animation; State(animation).enabled = true; return true; }
        public bool Play(string animation, PlayMode mode) { return Play(animation); }
        public bool Play(PlayMode mode) { return Play(); }
        public AnimationState PlayQueued(string animation) { Play(animation); return State(animation); }
        public AnimationState PlayQueued(string animation, QueueMode queue) { return PlayQueued(animation); }
        public AnimationState PlayQueued(string animation, QueueMode queue, PlayMode mode) { return PlayQueued(animation); }
        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public void Stop() { playing = null; }
        public void Stop(string name) { if (playing == name) playing = null; }
        public bool IsPlaying(string name) { return playing == name; }
        public bool isPlaying { get { return playing != null; } }
        public void Sample() { }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public bool loop;
        public float duration = 1f;
        public void Play() { isPlaying = true; }
        public void Play(bool withChildren) { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Stop(bool withChildren) { isPlaying = false; }
        public void Clear() { }
        public void Clear(bool withChildren) { }
        public void Pause() { isPlaying = false; }
        public void Simulate(float t) { }
    }

    public class Texture : Object { public int width, height; public FilterMode filterMode; public TextureWrapMode wrapMode; }
    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp }
    public enum TextureFormat { ARGB32 = 5, RGB24 = 3, RGBA32 = 4 }
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
        public bool LoadImage(byte[] data) { return true; }
        public void Apply() { }
    }
    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
        public bool Create() { return true; }
        public void Release() { }
    }

    public class Shader : Object
    {
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        public Shader shader;
        public Texture mainTexture;
        public Color color = Color.white;
        public int renderQueue;
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; mainTexture = source.mainTexture; color = source.color; }
        public void SetColor(string name, Color value) { if (name == "_Color") color = value; }
        public Color GetColor(string name) { return color; }
        public void SetFloat(string name, float value) { }
        public void SetTexture(string name, Texture value) { mainTexture = value; }
        public bool HasProperty(string name) { return true; }
    }

    public class Renderer : Component
    {
        Material mat;
        public bool enabled = true;
        public int sortingOrder;
        public Material material { get { return mat ?? (mat = new Material((Shader)null)); } set { mat = value; } }
        public Material sharedMaterial { get { return material; } set { material = value; } }
        public Material[] materials { get { return new[] { material }; } set { if (value.Length > 0) mat = value[0]; } }
        public Material[] sharedMaterials { get { return materials; } set { materials = value; } }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class LineRenderer : Renderer { }

    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
    public class Camera : Behaviour
    {
        static Camera mainCamera;
        /// <summary>The first active camera tagged MainCamera; a plain one is made when the scene has none.</summary>
        public static Camera main
        {
            get
            {
                if (mainCamera == null)
                {
                    foreach (GameObject go in EngineLoop.AllObjects())
                        if (go.activeInHierarchy && go.tag == "MainCamera" && go.GetComponent<Camera>() != null) return mainCamera = go.GetComponent<Camera>();
                    GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
                    mainCamera = cam.AddComponent<Camera>();
                }
                return mainCamera;
            }
        }
        public float fieldOfView = 60f, orthographicSize = 1f, depth, nearClipPlane = 0.3f, farClipPlane = 1000f;
        public bool orthographic;
        public int cullingMask = -1;
        public Color backgroundColor;
        public CameraClearFlags clearFlags;
        public RenderTexture targetTexture;
        public Vector3 WorldToScreenPoint(Vector3 p) { return p; }
        public Vector3 ScreenToWorldPoint(Vector3 p) { return p; }
        public Vector3 WorldToViewportPoint(Vector3 p) { return p; }
    }

    public class Collider : Component { public bool enabled = true; public bool isTrigger; }
    public class BoxCollider : Collider { public Vector3 center, size = Vector3.one; }
    public class SphereCollider : Collider { public Vector3 center; public float radius = 0.5f; }
    public class CapsuleCollider : Collider { public Vector3 center; public float radius = 0.5f, height = 1f; }

    public class AudioClip : Object { public float length = 1f; }
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, mute, playOnAwake;
        public float volume = 1f, pitch = 1f;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void PlayOneShot(AudioClip c) { }
        public void PlayOneShot(AudioClip c, float volumeScale) { }
    }
    public class AudioListener : Behaviour { public static float volume = 1f; }
}
