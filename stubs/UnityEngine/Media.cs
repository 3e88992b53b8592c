// Stand-in for the Unity engine: sound, animation, sprites and the camera. They keep the state
// that the game sets and a player would see or hear; nothing is drawn or played aloud.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f, time;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;

        public void Stop()
        {
            isPlaying = false;
            time = 0;
        }

        internal void Advance(float seconds)
        {
            if (!isPlaying) return;
            time += seconds * pitch;
            if (clip != null && time >= clip.length) Stop();
        }
    }

    public class AnimationClip : Object { }

    public class RuntimeAnimatorController : Object
    {
        readonly AnimationClip[] clips;
        public RuntimeAnimatorController(params AnimationClip[] clips) { this.clips = clips; }
        public virtual AnimationClip[] animationClips => clips;
    }

    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        Dictionary<string, AnimationClip> overrides = new();
        public RuntimeAnimatorController runtimeAnimatorController;

        public AnimatorOverrideController(RuntimeAnimatorController controller) { runtimeAnimatorController = controller; }

        public AnimationClip this[string clipName] { set => overrides[clipName] = value; }

        public override AnimationClip[] animationClips =>
            runtimeAnimatorController.animationClips.Select(c => overrides.TryGetValue(c.name, out var o) ? o : c).ToArray();
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        public Dictionary<string, object> parameters = new();
        /// <summary>The state last played.</summary>
        public string currentState { get; private set; } = "";

        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public float GetFloat(string name) => parameters.TryGetValue(name, out var v) ? (float)v : 0f;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && (bool)v;
        public void Play(string stateName) => currentState = stateName;
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        Material own;
        public Material material { get => own ??= new Material(); set => own = value; }
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
        public Vector2 size = Vector2.one;

        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.localScale;
                return new Bounds(transform.position, new Vector3(System.Math.Abs(size.x * s.x), System.Math.Abs(size.y * s.y), 0));
            }
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main => Engine.Live<Camera>().FirstOrDefault(c => c.enabled);

        /// <summary>Orthographic: the screen's height spans twice orthographicSize, centred on the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unitsPerPixel = 2 * orthographicSize / Screen.height;
            Vector3 p = transform.position;
            return new Vector3(p.x + (position.x - Screen.width / 2f) * unitsPerPixel, p.y + (position.y - Screen.height / 2f) * unitsPerPixel, p.z + position.z);
        }
    }
}
