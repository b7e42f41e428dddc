// Stand-in for the engine's built-in components: colliders, Rigidbody, NavMeshAgent, Animator, Animation, audio, renderers and Camera.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Behaviour
    {
        public bool isTrigger;
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class Collision
    {
        public Collider collider;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    /// <summary>Walks straight toward its destination at speed and halts within stoppingDistance.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        public Vector3 desiredVelocity { get; private set; }
        Vector3 target;
        bool hasPath, stopped;

        public Vector3 destination { get => target; set => SetDestination(value); }
        public bool SetDestination(Vector3 target) { this.target = target; hasPath = true; return true; }
        public void Stop() => stopped = true;
        public void Resume() => stopped = false;
        public void ResetPath() => hasPath = false;

        internal void Move(float deltaTime)
        {
            Vector3 way = target - transform.position;
            desiredVelocity = hasPath && !stopped && way.magnitude > stoppingDistance ? way.normalized * speed : Vector3.zero;
            transform.position = speed * deltaTime >= way.magnitude && desiredVelocity != Vector3.zero ? target : transform.position + desiredVelocity * deltaTime;
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        /// <summary>The triggers set, in order.</summary>
        public readonly List<string> triggers = new List<string>();
        public bool applyRootMotion = true;

        public void SetTrigger(string name) => triggers.Add(name);
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && (bool)v;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public float GetFloat(string name) => parameters.TryGetValue(name, out object v) ? (float)v : 0f;
    }

    public enum PlayMode { StopSameLayer, StopAll }

    public class Animation : Behaviour
    {
        string playing;
        public void CrossFade(string animation, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer) => playing = animation;
        public bool IsPlaying(string name) => playing == name;
    }

    public class AnimationClip : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, isPlaying;
        public float pitch = 1f, panStereo;
        /// <summary>The clips played by PlayOneShot and Play, in order.</summary>
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) => played.Add(clip);
        public void Play() { isPlaying = true; played.Add(clip); }
        public void Stop() => isPlaying = false;
    }

    public class Material : Object { }

    public class Renderer : Behaviour
    {
        public Material material;
    }

    public class MeshRenderer : Renderer { }

    public class Camera : Behaviour
    {
        /// <summary>The enabled camera on an active object tagged MainCamera.</summary>
        public static Camera main => Host.Live(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");
    }
}
