// A stand-in for the Unity engine, not Unity's code: the objects of the scene and their components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>
        /// Copies the original's components; references to the original or its components point at the clone's own.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The clone starts active whatever the original's state, since the constructor sets
            // activeSelf true; Unity gives an inactive original an inactive clone and calls no
            // Awake on it.
            GameObject clone = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
            clone.components.Clear();
            foreach (Component component in original.components)
            {
                Component copy = (Component)component.MemberwiseClone();
                copy.gameObject = clone;
                copy.awoken = copy.started = false;
                if (copy is Animator animator)
                    animator.parameters = new Dictionary<string, int>(animator.parameters);
                clone.components.Add(copy);
            }
            foreach (Component copy in clone.components)
            {
                foreach (FieldInfo field in Engine.Fields(copy.GetType()))
                {
                    object value = field.GetValue(copy);
                    if (value == original)
                        field.SetValue(copy, clone);
                    else if (value is Component part && part.gameObject == original)
                        field.SetValue(copy, clone.components[original.components.IndexOf(part)]);
                }
            }
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (MonoBehaviour behaviour in clone.components.OfType<MonoBehaviour>())
                Engine.Awake(behaviour);
            return clone;
        }

        /// <summary>
        /// Takes effect at once, so Find misses the object later in the same frame; Unity delays
        /// the actual destruction until the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                Engine.objects.Remove(gameObject);
                foreach (Component component in gameObject.components)
                    component.destroyed = true;
            }
            else if (obj is Component component)
                component.gameObject.components.Remove(component);
            obj.destroyed = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf { get; private set; } = true;
        public Transform transform => (Transform)components[0];

        /// <summary>
        /// Only sets the flag; Unity also calls OnEnable or OnDisable on the components, and Awake
        /// on first activation.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent require in componentType.GetCustomAttributes<RequireComponent>(true))
                if (!components.Any(require.type.IsInstanceOfType))
                    AddComponent(require.type);
            Component component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// The first active object of the scene with that name.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);

        /// <summary>
        /// Calls the method, public or private, on each component that has it.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToArray())
                Engine.Call(component, methodName, value);
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public bool CompareTag(string tag) => gameObject.CompareTag(tag);

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the routine to its first yield at once; the frame loop resumes it.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(new Engine.Routine { owner = this, steps = routine });
        }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Vector3 localPosition { get => position; set => position = value; }
        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);
        public Quaternion rotation { get; set; } = new Quaternion(0f, 0f, 0f, 1f);
    }
}
