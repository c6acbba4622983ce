// Stand-in for the Unity engine: objects, components and the transform hierarchy. It renders nothing.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private static int count;
        [NonSerialized] internal int id = ++count;
        [NonSerialized] internal string nameValue;
        [NonSerialized] internal bool destroyed;

        public virtual string name
        {
            get { return nameValue; }
            set { nameValue = value; }
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Engine.clone(original);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = (T)Engine.clone(original);
            Transform transform = (copy as GameObject).transform;
            transform.position = position;
            transform.rotation = rotation;
            return copy;
        }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject && !gameObject.destroyed)
            {
                Engine.destroying.Add(gameObject);
            }
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject gameObject in Engine.objects.ToArray())
            {
                if (gameObject.activeInHierarchy && !gameObject.destroyed)
                {
                    foreach (Component component in gameObject.components)
                    {
                        if (component is T match)
                        {
                            found.Add(match);
                        }
                    }
                }
            }
            return found.ToArray();
        }

        // A destroyed object compares equal to null, as the scripts expect of the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return id;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        [NonSerialized] internal List<Component> components = new List<Component>();
        [NonSerialized] internal bool activeSelfValue = true;
        [NonSerialized] internal bool isAsset;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Engine.objects.Add(this);
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return activeSelfValue; }
        }

        public bool activeInHierarchy
        {
            get { return activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            activeSelfValue = value;
            if (!wasActive && activeInHierarchy)
            {
                Engine.wake(this);
            }
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T match)
                {
                    return match;
                }
            }
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found == null)
                {
                    found = child.gameObject.GetComponentInChildren<T>();
                }
            }
            return found;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)addComponent(typeof(T));
        }

        internal Component addComponent(Type type)
        {
            // A transform of another kind (RectTransform) takes the place of the plain one.
            if (typeof(Transform).IsAssignableFrom(type))
            {
                Transform old = transform;
                Transform replacement = (Transform)Activator.CreateInstance(type);
                replacement.gameObject = this;
                replacement.localPosition = old.localPosition;
                replacement.localRotation = old.localRotation;
                replacement.localScale = old.localScale;
                replacement.parentValue = old.parentValue;
                replacement.children = old.children;
                foreach (Transform child in replacement.children)
                {
                    child.parentValue = replacement;
                }
                if (old.parentValue != null)
                {
                    old.parentValue.children[old.parentValue.children.IndexOf(old)] = replacement;
                }
                components[0] = replacement;
                return replacement;
            }

            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (components.Find(c => required.type.IsInstanceOfType(c)) == null)
                {
                    addComponent(required.type);
                }
            }

            Component component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour && !isAsset)
            {
                Engine.behaviours.Add(behaviour);
            }
            if (activeInHierarchy)
            {
                Engine.wake(component);
            }
            return component;
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject gameObjectValue;

        public GameObject gameObject
        {
            get { return gameObjectValue; }
            internal set { gameObjectValue = value; }
        }

        public Transform transform
        {
            get { return gameObjectValue.transform; }
        }

        public string tag
        {
            get { return gameObjectValue.tag; }
        }

        public override string name
        {
            get { return gameObjectValue.name; }
            set { gameObjectValue.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObjectValue.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObjectValue.GetComponentInChildren<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(coroutine);
            coroutine.advance();
            return coroutine;
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        [NonSerialized] internal Transform parentValue;
        [NonSerialized] internal List<Transform> children = new List<Transform>();

        // A child's world position follows its parent's; rotations are kept in world space.
        public Vector3 position
        {
            get { return parentValue == null ? localPosition : parentValue.position + localPosition; }
            set { localPosition = parentValue == null ? value : value - parentValue.position; }
        }

        public Quaternion rotation
        {
            get { return localRotation; }
            set { localRotation = value; }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
        }

        // Setting the parent keeps the world position.
        public Transform parent
        {
            get { return parentValue; }
            set
            {
                Vector3 world = position;
                if (parentValue != null)
                {
                    parentValue.children.Remove(this);
                }
                parentValue = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
                position = world;
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void Rotate(Vector3 eulers)
        {
            localRotation = localRotation * Quaternion.Euler(eulers);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal int startFrame;
        internal bool done;

        // Runs the routine up to its next yield; a WaitForSeconds puts the next step off in game time.
        internal void advance()
        {
            if (!routine.MoveNext())
            {
                done = true;
                return;
            }
            startFrame = Engine.frame;
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            resumeAt = Time.time + (wait == null ? 0f : wait.seconds);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
        }
    }
}
