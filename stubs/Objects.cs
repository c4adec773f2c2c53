// Stand-in for the Unity engine's scene objects (UnityEngine.GameObject, Component, Transform,
// Behaviour, MonoBehaviour, Collider, SerializeField): the members that the scripts call, and
// AddComponent, SendMessage and a transform's parent for the player that builds the scenes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        bool active = true;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>A new object belongs to the scene that is loaded, as in the engine.</summary>
        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        /// <summary>Calls the method of that name on every script of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray())
            {
                Engine.Call(c, methodName, value);
            }
        }

        /// <summary>The first object active in the hierarchy with that tag, or null.</summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject o in Engine.objects)
            {
                if (o.tag == tag && o.activeInHierarchy)
                {
                    return o;
                }
            }
            return null;
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Collider : Component
    {
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Calls the method of that name, private ones too, after that much scaled time.</summary>
        public void Invoke(string methodName, float time)
        {
            Engine.Schedule(this, methodName, time);
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>Positions and rotations are kept local to the parent; without one, local is world.</summary>
    public class Transform : Component
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        /// <summary>Setting a parent keeps the local position and rotation.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
            }
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            return rotation * direction;
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }
}
