// Stands in for the Unity engine: objects, components, transforms, behaviours and events
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    /// <summary>
    /// Destroy here takes only GameObjects out of the scene. A component passed to it is dropped
    /// from the queue when due but stays attached, while Unity removes the component.
    /// </summary>
    public class Object
    {
        public string name { get; set; }

        // Destroyed at the end of the frame in which it is due
        public static void Destroy(Object obj, float t = 0) => PlayerLoop.destroys.Add((obj, Time.time + t));

        // A new GameObject with copies of the original's components
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject can be cloned here, without its children. Each component is a
            // shallow memberwise copy. Unity clones any Object and copies the child hierarchy too.
            var source = original as GameObject;
            var clone = new GameObject(source.name + "(Clone)");
            clone.SetActive(source.activeSelf);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.transform.localScale = source.transform.localScale;
            foreach (var component in source.components.Where(c => !(c is Transform)))
                clone.Add((Component)component.MemberwiseClone());
            return clone as T;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Add(transform);
            PlayerLoop.scene.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        // Active objects only, as Unity's
        public static GameObject Find(string name) => PlayerLoop.scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy)
                Activate(!was);
        }

        void Activate(bool on)
        {
            foreach (var component in components.ToList())
                component.Activate(on);
            foreach (var child in transform.children.Where(c => c.gameObject.activeSelf).ToList())
                child.gameObject.Activate(on);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            Add(component);
            return component;
        }

        internal void Add(Component component)
        {
            component.gameObject = this;
            component.awoken = component.started = false;
            // Unity's serializer gives serialized arrays, Lists and UnityEvents their empty value
            foreach (var field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                Type type = field.FieldType;
                if (field.GetValue(component) == null && (field.IsPublic || field.IsDefined(typeof(SerializeField)))
                    && (type.IsArray || type == typeof(UnityEvent) || type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
                    field.SetValue(component, type.IsArray ? Array.CreateInstance(type.GetElementType(), 0) : Activator.CreateInstance(type));
            }
            components.Add(component);
            if (activeInHierarchy)
                component.Activate(true);
        }

        // Calls the named method of every component, as Unity's SendMessage
        public void SendMessage(string methodName, object value)
        {
            // A message no component handles is ignored here. Unity's default options log an error
            // when there is no receiver.
            foreach (var component in components.ToList())
                component.Call(methodName, value);
        }

        // Deactivated, then taken out of the scene with its children
        internal void DestroyNow()
        {
            // No OnDestroy is sent, unlike in Unity. Only the OnDisable of a deactivation comes
            // through.
            SetActive(false);
            transform.parent?.children.Remove(transform);
            Remove();
        }

        void Remove()
        {
            PlayerLoop.scene.Remove(this);
            foreach (var child in transform.children)
                child.gameObject.Remove();
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        // Message methods are found by name, whatever their access, as Unity finds them
        internal void Call(string message, object value = null)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
        }

        // Awake the first time its object is active, then OnEnable; OnDisable and the end of its coroutines when it goes
        internal void Activate(bool on)
        {
            if (on && !awoken)
            {
                Call("Awake");
                awoken = true;
            }
            if (!(this is Behaviour behaviour) || behaviour.enabled)
                Call(on ? "OnEnable" : "OnDisable");
            if (!on)
                PlayerLoop.coroutines.ForEach(c => c.done |= c.owner == this);
        }
    }

    public enum Space
    {
        World,
        Self
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        // Keeps the world position and rotation
        public Transform parent
        {
            get => parentTransform;
            // World position and rotation are kept, but localScale is left as it was. Unity also
            // adjusts the local scale to keep the world scale.
            set
            {
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.TransformPoint(localPosition);
            set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public Vector3 up => rotation * new Vector3(0, 1, 0);
        public Vector3 right => rotation * new Vector3(1, 0, 0);

        public Transform GetChild(int index) => children[index];

        // Along the object's own axes unless told the world's
        public void Translate(Vector3 translation, Space relativeTo = Space.Self) => position += relativeTo == Space.World ? translation : rotation * translation;

        /// <summary>
        /// Scales by this transform's own localScale only, so a grandparent's scale never scales a
        /// grandchild's offset. Unity applies the whole chain of scales.
        /// </summary>
        internal Vector3 TransformPoint(Vector3 point) => position + rotation * Vector3.Scale(localScale, point);

        internal Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 local = Quaternion.Inverse(rotation) * (point - position);
            return new Vector3(local.x / localScale.x, local.y / localScale.y, local.z / localScale.z);
        }
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get => on;
            set
            {
                if (on == value)
                    return;
                on = value;
                if (awoken && gameObject.activeInHierarchy)
                    Call(value ? "OnEnable" : "OnDisable");
            }
        }

        public bool isActiveAndEnabled => on && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        // Runs the routine to its first yield at once
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            PlayerLoop.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine) => routine.done = true;

        public static void print(object message) => Debug.Log(message);
    }

    public class ScriptableObject : Object
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class ContextMenu : Attribute
    {
        public ContextMenu(string itemName)
        {
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction calls;

        public void AddListener(UnityAction call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }
}
