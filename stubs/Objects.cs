// Stand-in for the Unity engine: game objects, their components, and the bodies, joints, colliders, camera,
// animator and sounds that the scripts use. No physics solving, rendering, animation or audio: an animation
// trigger and a sound that plays are each printed on one line.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public readonly Transform transform;
        readonly List<Component> components = new List<Component>();

        /// <summary>The new object belongs to the level being built.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }
        public void SetActive(bool value) => activeSelf = value;
        /// <summary>Active itself and under active parents.</summary>
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();
        public T[] GetComponentsInChildren<T>() where T : Component
            => GetComponents<T>().Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>())).ToArray();
        public void SendMessage(string methodName) => Engine.Message(this, methodName, null);
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string name => gameObject.name;
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() where T : Component => gameObject.GetComponents<T>();
        public T[] GetComponentsInChildren<T>() where T : Component => gameObject.GetComponentsInChildren<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        public void Invoke(string methodName, float time) => Engine.Schedule(this, methodName, time, 0);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.Schedule(this, methodName, time, repeatRate);
        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);
        public bool IsInvoking(string methodName) => Engine.invokes.Any(i => i.target == this && i.method == methodName);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1, 1, 1);
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent
        {
            get => parentTransform;
            set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
        }
        /// <summary>Moves along the transform's own axes: turned by its rotation, not scaled.</summary>
        public void Translate(Vector3 translation)
        {
            float angle = rotation.eulerAngles.z * System.MathF.PI / 180f;
            float cos = System.MathF.Cos(angle), sin = System.MathF.Sin(angle);
            position += new Vector3(translation.x * cos - translation.y * sin, translation.x * sin + translation.y * cos, translation.z);
        }
    }

    /// <summary>Forces change the velocity at once; the engine's physics step moves the body. No gravity.</summary>
    public class Rigidbody2D : Component
    {
        public float mass = 1;
        public Vector2 velocity;
        public float angularVelocity;
        public bool isKinematic;
        public Vector2 centerOfMass;
        public void AddForce(Vector2 force)
        {
            if (!isKinematic)
                velocity = new Vector2(velocity.x + force.x / mass * Time.deltaTime, velocity.y + force.y / mass * Time.deltaTime);
        }
    }

    /// <summary>Contacts come from the host (Engine.Enter, Exit, Collide), not from shapes.</summary>
    public class Collider2D : Behaviour { }

    public class Collision2D { }

    public class HingeJoint2D : Behaviour
    {
        public bool useMotor;
        public Rigidbody2D connectedBody;
    }

    public class Renderer : Behaviour { }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        /// <summary>The level's camera: the object tagged MainCamera.</summary>
        public static Camera main => Engine.objects.FirstOrDefault(o => o.tag == "MainCamera")?.GetComponent<Camera>();
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
        /// <summary>Set by the host to play a clip's events when a trigger starts that clip.</summary>
        public System.Action<string> onTrigger;
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
        public void SetTrigger(string name)
        {
            System.Console.WriteLine($"[animation] {this.name}: {name}");
            onTrigger?.Invoke(name);
        }
    }

    public class AudioSource : Behaviour
    {
        /// <summary>The sound's name, for the printed line.</summary>
        public string clip = "sound";
        public float pitch = 1;
        public bool isPlaying;
        public void Play()
        {
            isPlaying = true;
            System.Console.WriteLine($"[sound] {name}: {clip}, pitch {pitch:0.##}");
        }
        public void Stop() => isPlaying = false;
    }
}
