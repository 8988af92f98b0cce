// Engine stand-in: the built-in components the scripts use. Nothing is drawn, played or simulated
// beyond the state kept here.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer { }

    public class Light : Behaviour { }

    public class Canvas : Behaviour { }

    public class RectTransform
    {
        public Vector2 sizeDelta;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Cloth : Component
    {
        public CapsuleCollider[] capsuleColliders;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public float emissionRate = 10f;

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    /// <summary>Parameters only: there is no state machine, so no state is ever current.</summary>
    public class Animator : Behaviour
    {
        private Dictionary<int, bool> parameters = new Dictionary<int, bool>();

        public static int StringToHash(string name)
        {
            int hash = 17;
            foreach (char c in name)
                hash = unchecked(hash * 31 + c);
            return hash;
        }

        public void SetBool(string name, bool value) { SetBool(StringToHash(name), value); }
        public void SetBool(int id, bool value) { parameters[id] = value; }
        public bool GetBool(string name) { return GetBool(StringToHash(name)); }
        public bool GetBool(int id) { return parameters.TryGetValue(id, out bool v) && v; }

        // A trigger stays set until a state consumes it, and none does here.
        public void SetTrigger(string name) { SetBool(name, true); }
        public void SetTrigger(int id) { SetBool(id, true); }

        /// <summary>
        /// The state info is always a default value here, so no state name ever matches.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
    }

    public struct AnimatorStateInfo
    {
        /// <summary>
        /// Always false here, unlike Unity, where it is true when the name matches the layer's
        /// current state.
        /// </summary>
        public bool IsName(string name) { return false; }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    /// <summary>Plays nothing: isPlaying holds while the clip's length of frames passes.</summary>
    public class AudioSource : Behaviour
    {
        internal float playing;
        public AudioClip clip;

        public bool isPlaying { get { return playing > 0f; } }
        public void Play() { playing = clip == null ? 0f : clip.length; }
        public void Stop() { playing = 0f; }
        /// <summary>
        /// Clip and volume are ignored here, unlike Unity, which plays the clip.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }
}

namespace UnityEngine.AI
{
    /// <summary>No path finding: the agent keeps its destination and stands where it is.</summary>
    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination;

        public Vector3 nextPosition { get { return transform.position; } }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
        public int fontSize = 14;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount = 1f;
        public RectTransform rectTransform { get; } = new RectTransform();
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Scrollbar : Behaviour
    {
        public float size;
    }

    public class ScrollRect : Behaviour { }
}

namespace UnityEngine.EventSystems
{
    internal class EventSystem { }
}
