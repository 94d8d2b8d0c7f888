// Stand-in for Unity's built-in components and assets: they hold state and draw, sound or simulate nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] materials;
        public int sortingOrder;
    }

    public class Material : Object
    {
        public Color color;
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Camera : Behaviour
    {
    }

    public class Animator : Behaviour
    {
        public string state;
        float transitionEnd;

        public void Play(string stateName) => state = stateName;

        public void CrossFade(string stateName, float transitionDuration)
        {
            state = stateName;
            transitionEnd = Time.time + transitionDuration;
        }

        /// <summary>
        /// The layer index is ignored here, while Unity answers for that layer.
        /// </summary>
        public bool IsInTransition(int layerIndex) => Time.time < transitionEnd;
    }

    // Nothing integrates it: only MovePosition and MoveRotation move the object.
    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public Vector3 position => transform.position;

        public void MovePosition(Vector3 position) => transform.position = position;

        public void MoveRotation(Quaternion rotation) => transform.rotation = rotation;

        /// <summary>
        /// Unity's AddForce scales by mass and the physics step, but this stub adds the force
        /// straight to velocity.
        /// </summary>
        public void AddForce(Vector3 force) => velocity = velocity + force;
    }

    public class Collider : Component
    {
        internal virtual Vector3 boxSize => Vector3.zero;

        public Bounds bounds => new Bounds(transform.position, boxSize);
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        internal override Vector3 boxSize => size;
    }

    public class AudioSource : Behaviour
    {
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip) => played.Add(clip);
    }

    public class AudioClip : Object
    {
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
        }
    }
}
