// Stand-in for Unity's rendering, animation and physics pieces: plain components with the members the game
// calls. Nothing is drawn; an animation clip has a fixed length so that timing code runs.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Once = 1, Loop = 2 }
    public enum PlayMode { StopAll = 4 }

    public class AnimationClip : Object
    {
        public float length = 1f;
    }

    public class AnimationState
    {
        public float speed = 1f;
        public AnimationClip clip;
    }

    public class Animation : Behaviour
    {
        public WrapMode wrapMode;
        public AnimationClip clip;
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;

        public AnimationState this[string name] { get { return State(name); } }
        AnimationState State(string name)
        {
            // Any name gets a state with a new clip, where Unity's indexer and GetClip give null
            // for a clip the Animation does not have.
            if (!states.TryGetValue(name, out AnimationState s))
                states[name] = s = new AnimationState { clip = new AnimationClip { name = name } };
            return s;
        }
        public AnimationClip GetClip(string name) { return State(name).clip; }
        public bool Play(string animation) { playing = animation; return true; }
        public bool Play(PlayMode mode) { return clip != null && Play(clip.name); }
        /// <summary>
        /// Plays at once instead of waiting for the current animation to finish, as Unity's
        /// PlayQueued does.
        /// </summary>
        public AnimationState PlayQueued(string animation) { Play(animation); return State(animation); }
        public void Stop() { playing = null; }
        public bool IsPlaying(string name) { return playing == name; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play(bool withChildren) { isPlaying = true; }
        public void Stop(bool withChildren) { isPlaying = false; }
        public void Clear(bool withChildren) { }
    }

    public class Texture : Object { }
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Always returns a shader, where Unity returns null for a name it cannot find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        public Shader shader;
        public Texture mainTexture;
        public Material(Shader shader) { this.shader = shader; }
        public void SetColor(string name, Color value) { }
        public void SetFloat(string name, float value) { }
    }

    public class Renderer : Component
    {
        Material mat;
        public Material material { get { return mat ?? (mat = new Material(null)); } set { mat = value; } }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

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
                    // Unity's Camera.main gives null here instead of creating a camera.
                    GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
                    mainCamera = cam.AddComponent<Camera>();
                }
                return mainCamera;
            }
        }
    }

    public class Collider : Component { public bool enabled = true; }
    public class BoxCollider : Collider { public Vector3 center, size = Vector3.one; }
}
