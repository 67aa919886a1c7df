// A plain stand-in for the Unity engine, written for the scripts in src/: objects, their components and messages.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour { }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Velocity is only stored here; unlike a Unity Rigidbody, nothing moves the object by it.
        /// </summary>
        public Vector3 velocity { get; set; }
    }

    public class Collider : Component { }

    public class Collision
    {
        public Collision(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
    }

    public class GameObject
    {
        // Every object made, in the order they were made.
        internal static readonly List<GameObject> all = new List<GameObject>();
        readonly List<Component> components = new List<Component>();

        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value) => activeSelf = value;

        public bool CompareTag(string tag) => this.tag == tag;

        /// <summary>
        /// An undefined tag just gives an empty array here, where Unity throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            all.Where(o => o.activeSelf && o.tag == tag).ToArray();

        // Calls the method of that name, public or not, on each component that has it.
        public void SendMessage(string methodName, object value = null)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            // Unlike Unity, this also runs on inactive objects and stays silent when no component
            // has the method, where Unity by default logs an error.
            foreach (var component in components.ToArray())
            {
                var method = component.GetType().GetMethod(methodName, flags);
                if (method != null)
                {
                    var args = method.GetParameters().Length == 0 ? null : new[] { value };
                    method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
                }
            }
        }
    }

    // Positions without rotation or scale: the world position is the parent's plus the local one.
    public class Transform : Component
    {
        Transform parentTransform;

        public Vector3 localPosition { get; set; }
        public Vector3 eulerAngles { get; private set; }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                var kept = position;
                parentTransform = value;
                position = kept;
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Transform Find(string name) =>
            GameObject.all.FirstOrDefault(o => o.transform.parent == this && o.name == name)?.transform;

        public void Translate(Vector3 translation) => localPosition += translation;

        public void Rotate(Vector3 eulers) =>
            eulerAngles = new Vector3(Wrap(eulerAngles.x + eulers.x), Wrap(eulerAngles.y + eulers.y), Wrap(eulerAngles.z + eulers.z));

        static float Wrap(float angle) => (angle % 360 + 360) % 360;
    }
}
