// A stand-in for the Unity engine, not the engine: the objects and components that the game's
// scripts, the example and the tests use, with no scene graph, physics, rendering or sound.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }

    /// <summary>Textures, materials and clips are blank placeholders with a name.</summary>
    public class Texture : Object
    {
    }

    public class Material : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();

        public string tag { get; set; } = "Untagged";

        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        readonly List<(IEnumerator routine, float resumeAt)> coroutines = new List<(IEnumerator, float)>();

        /// <summary>Runs the routine up to its first yield.</summary>
        public void StartCoroutine(IEnumerator routine) => Resume(routine);

        /// <summary>Called by the host once a frame: goes on with each routine whose wait has passed.</summary>
        public void StepCoroutines()
        {
            foreach (var waiting in coroutines.ToArray())
            {
                if (Time.time < waiting.resumeAt)
                    continue;
                coroutines.Remove(waiting);
                Resume(waiting.routine);
            }
        }

        void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add((routine, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
        }
    }

    /// <summary>No parent: local angles are world angles.</summary>
    public class Transform : Component
    {
        public Vector3 position;

        public Quaternion rotation = Quaternion.identity;

        public Vector3 localEulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) => rotation *= Quaternion.Euler(xAngle, yAngle, zAngle);

        /// <summary>No scale: the world point moved back by position, then turned back by rotation.</summary>
        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Quaternion back = new Quaternion(-rotation.x, -rotation.y, -rotation.z, rotation.w);
            Quaternion turned = back * new Quaternion(point.x - position.x, point.y - position.y, point.z - position.z, 0) * rotation;
            return new Vector3(turned.x, turned.y, turned.z);
        }
    }

    /// <summary>No physics: the host sets velocity as the physics would report it.</summary>
    public class Rigidbody : Component
    {
        public Vector3 centerOfMass;

        public Vector3 velocity;
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Collider : Component
    {
    }

    /// <summary>No physics: the host sets rpm as the physics would report it.</summary>
    public class WheelCollider : Collider
    {
        public float rpm, radius, motorTorque, brakeTorque, steerAngle;
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;

        /// <summary>The texture's rectangle on screen, in pixels.</summary>
        public Rect pixelInset;

        public bool HitTest(Vector3 screenPosition) => pixelInset.Contains(screenPosition);
    }

    /// <summary>No sound device: PlayOneShot records the clips played.</summary>
    public class AudioSource : Behaviour
    {
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip) => played.Add(clip);
    }
}
