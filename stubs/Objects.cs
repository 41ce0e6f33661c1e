// Stand-in for the Unity engine's scene objects (UnityEngine.Object, GameObject, Component,
// MonoBehaviour, Transform and the components the scripts use): only the members the scripts and
// the example call. Messages, Invoke and coroutines run on the frame loop in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        /// <summary>
        /// Destroys obj at the end of the frame that is t seconds from now.
        /// </summary>
        public static void Destroy(Object obj, float t)
        {
            Engine.Destroy(obj, t);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)Engine.FindObjectOfType(typeof(T));
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        readonly Transform ownTransform;
        bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            tag = "Untagged";
            ownTransform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public string tag { get; set; }

        public Transform transform
        {
            get { return ownTransform; }
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public Animation animation
        {
            get { return GetComponent<Animation>(); }
        }

        public Rigidbody rigidbody
        {
            get { return GetComponent<Rigidbody>(); }
        }

        /// <summary>
        /// Only the flag changes here. Unity also calls OnDisable or OnEnable on the object's
        /// behaviours when it changes activity, which this stub never does.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray();
        }

        /// <summary>
        /// Calls methodName on every MonoBehaviour of this object that has it.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in components.ToArray())
            {
                if (component is MonoBehaviour behaviour)
                {
                    Engine.Call(behaviour, methodName, value);
                }
            }
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] found = FindGameObjectsWithTag(tag);
            return found.Length > 0 ? found[0] : null;
        }

        /// <summary>
        /// The active objects with this tag, in the order they were made.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag nobody defined gives an empty array here, while Unity throws for an undefined
            // tag.
            return Engine.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public Animation animation
        {
            get { return gameObject.animation; }
        }

        public Rigidbody rigidbody
        {
            get { return gameObject.rigidbody; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            Engine.Invoke(this, methodName, time);
        }

        /// <summary>
        /// Runs the routine up to its first yield now, and the rest on later frames.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// World position and rotation; the parent counts only for activity and destruction.
    /// </summary>
    public sealed class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public void LookAt(Transform target)
        {
            Vector3 forward = target.position - position;
            if (forward.magnitude > 0f)
            {
                rotation = Quaternion.LookRotation(forward, Vector3.up);
            }
        }
    }

    public enum PlayMode
    {
        StopSameLayer,
        StopAll
    }

    public sealed class Animation : Behaviour
    {
        /// <summary>
        /// The clip last played; the stand-in keeps it so the host can show it.
        /// </summary>
        public string clipPlaying;

        /// <summary>
        /// The mode is ignored and true is always returned. Unity's Play returns false and plays
        /// nothing when the clip is not on the component.
        /// </summary>
        public bool Play(string animation, PlayMode mode)
        {
            clipPlaying = animation;
            return true;
        }
    }

    public class Texture : Object
    {
    }

    public sealed class Texture2D : Texture
    {
        /// <summary>
        /// Width and height are ignored, so this texture has no size or pixels, unlike Unity's.
        /// </summary>
        public Texture2D(int width, int height)
        {
        }
    }

    public sealed class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public void SetTexture(string propertyName, Texture texture)
        {
            textures[propertyName] = texture;
        }

        public Texture GetTexture(string propertyName)
        {
            Texture texture;
            textures.TryGetValue(propertyName, out texture);
            return texture;
        }
    }

    public sealed class Renderer : Component
    {
        /// <summary>
        /// A plain field handed out as is, so changing an element of the array changes the
        /// renderer. Unity's materials getter returns a copy of the array.
        /// </summary>
        public Material[] materials = new Material[0];
    }

    public sealed class Rigidbody : Component
    {
        public bool useGravity;
    }

    public sealed class Collider : Component
    {
    }

    /// <summary>
    /// A contact with another collider: other is that collider, gameObject its object.
    /// </summary>
    public sealed class Collision
    {
        public Collision(Collider other)
        {
            this.other = other;
        }

        public Component other { get; private set; }

        public GameObject gameObject
        {
            get { return other.gameObject; }
        }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }

        public Collider collider { get; set; }
    }
}
