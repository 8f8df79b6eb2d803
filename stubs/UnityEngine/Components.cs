// Stand-in for the Unity engine: physics, sound, animation, camera and rendering, plainly, written from what src/ calls.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class SphereCollider : Collider
    {
    }

    public class BoxCollider : Collider
    {
    }

    public enum ForceMode
    {
        Force,
        Impulse
    }

    // Moved by its velocity each fixed step; a mass of 1 and no collisions.
    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force)
        {
            float scale = mode == ForceMode.Force ? Time.deltaTime : 1;
            velocity = velocity + new Vector3(x, y, z) * scale;
        }
    }

    public class CharacterController : Collider
    {
        // Set by the host: there is no ground to touch.
        public bool isGrounded;

        public void Move(Vector3 motion)
        {
            transform.position = transform.position + motion;
        }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Animator : Behaviour
    {
        // What the scripts set, read back by the host.
        public readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public string state;

        public void SetBool(string name, bool value)
        {
            values[name] = value;
        }

        public void SetFloat(string name, float value, float dampTime, float deltaTime)
        {
            values[name] = value;
        }

        public void SetTrigger(string name)
        {
            values[name] = true;
        }

        public void Play(string stateName)
        {
            state = stateName;
        }
    }

    public class Animation : Behaviour
    {
        public string played;

        public void Play(string animation)
        {
            played = animation;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>(); }
        }
    }

    public class Material : Object
    {
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Sprite : Object
    {
    }
}
