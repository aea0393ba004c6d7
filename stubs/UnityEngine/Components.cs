// Stand-in for the Unity engine (UnityEngine), not Unity itself: colliders and rigidbodies without a
// physics engine, renderers and materials without a renderer, audio without a sound device, the
// animator's states, and the UI and event types the scripts use.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>The host delivers trigger messages; there is no physics engine.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public enum ForceMode { Force, VelocityChange }

    /// <summary>Forces change the velocity at once, unless the body is kinematic.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
        public float mass = 1;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (isKinematic) return;
            velocity += mode == ForceMode.VelocityChange ? force : force * Time.fixedDeltaTime / mass;
        }

        /// <summary>Pushes away from a centre lowered by upwardsModifier, weaker towards the radius.</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            float falloff = Mathf.Clamp01(1 - Vector3.Distance(transform.position, explosionPosition) / explosionRadius);
            var direction = (transform.position - (explosionPosition - Vector3.up * upwardsModifier)).normalized;
            AddForce(direction * explosionForce * falloff);
        }
    }

    public static class Physics
    {
        /// <summary>Enabled colliders whose object's position lies within the radius.</summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            Object.FindObjectsOfType<Collider>().Where(c => c.enabled && Vector3.Distance(c.transform.position, position) <= radius).ToArray();
    }

    public class Texture : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public Texture mainTexture;

        public Vector4 GetVector(string name) => vectors.GetValueOrDefault(name);
        public void SetVector(string name, Vector4 value) => vectors[name] = value;
        public float GetFloat(string name) => floats.GetValueOrDefault(name);
        public void SetFloat(string name, float value) => floats[name] = value;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
        public Material sharedMaterial { get => material; set => material = value; }
    }

    /// <summary>Its arrays are copied in and out, as Unity's are.</summary>
    public class Mesh : Object
    {
        Vector3[] vertexArray = new Vector3[0], normalArray = new Vector3[0];
        public Vector3[] vertices { get => (Vector3[])vertexArray.Clone(); set => vertexArray = (Vector3[])value.Clone(); }
        public Vector3[] normals { get => (Vector3[])normalArray.Clone(); set => normalArray = (Vector3[])value.Clone(); }
    }

    /// <summary>Keeps the set of global keywords.</summary>
    public class Shader : Object
    {
        static readonly HashSet<string> keywords = new HashSet<string>();
        public static void EnableKeyword(string keyword) => keywords.Add(keyword);
        public static void DisableKeyword(string keyword) => keywords.Remove(keyword);
        public static bool IsKeywordEnabled(string keyword) => keywords.Contains(keyword);
    }

    public class AudioClip : Object { }

    public class AudioListener : Behaviour
    {
        public static float volume = 1;
    }

    /// <summary>Keeps its clip and whether it plays; a disabled source does not play.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = enabled && gameObject.activeInHierarchy;
        public void PlayOneShot(AudioClip oneShot) => Play();
        public void Stop() => isPlaying = false;
    }

    public class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public struct AnimatorStateInfo
    {
        internal string name;
        public bool IsName(string stateName) => name == stateName;
    }

    /// <summary>
    /// A trigger enters the state of that name. A state with a length leaves it once that much scaled
    /// time has passed; one of length 0 holds until another is entered.
    /// </summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, (float length, StateMachineBehaviour[] behaviours)> states =
            new Dictionary<string, (float, StateMachineBehaviour[])>();
        string state;
        float elapsed;

        /// <summary>The host's part: gives the animator a state.</summary>
        public void AddState(string name, float length, params StateMachineBehaviour[] behaviours) => states[name] = (length, behaviours);

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { name = state };

        public void SetTrigger(string name)
        {
            if (!states.ContainsKey(name)) return;
            Leave();
            state = name;
            elapsed = 0;
            foreach (var b in states[name].behaviours) b.OnStateEnter(this, GetCurrentAnimatorStateInfo(0), 0);
        }

        internal void Step(float deltaTime)
        {
            if (state is null || states[state].length <= 0) return;
            elapsed += deltaTime;
            if (elapsed >= states[state].length) Leave();
        }

        void Leave()
        {
            if (state is null) return;
            var info = GetCurrentAnimatorStateInfo(0);
            var left = states[state].behaviours;
            state = null;
            foreach (var b in left) b.OnStateExit(this, info, 0);
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object { }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        float fill = 1;

        /// <summary>Kept within 0..1.</summary>
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> calls = new List<Action>();
            public void AddListener(Action call) => calls.Add(call);
            public void Invoke() => calls.ToList().ForEach(c => c());
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 delta;
    }

    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}
