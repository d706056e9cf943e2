// Stand-in of the Unity engine (UnityEngine, Unity 4 API): objects, components, behaviours and transforms,
// with only the members that the game's scripts and the other stand-ins call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // As in Unity, a destroyed object counts as null.
        static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Takes effect at once in this stub and removes the component from its object, while Unity
        /// destroys at the end of the frame; a Transform is silently left in place here, where
        /// Unity reports an error.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (!o)
                return;
            if (o is GameObject go)
                go.DestroyTree();
            else if (o is Component c && !(c is Transform))
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        /// <summary>
        /// Unlike Unity, this stub copies no child objects and ignores the rotation argument in
        /// favour of the source's angles. It also returns the new object even when given a
        /// component, where Unity returns the cloned component.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = original as GameObject ?? ((Component)original).gameObject;
            var copy = new GameObject(source.name + "(Clone)");
            copy.transform.localScale = source.transform.localScale;
            copy.transform.localEulerAngles = source.transform.localEulerAngles;
            copy.transform.position = position;
            foreach (var c in source.components.Where(c => !(c is Transform)).ToList())
            {
                var clone = c.CloneTo(copy);
                copy.components.Add(clone);
                Engine.Send(clone, "Awake");
            }
            copy.SetActive(source.activeSelf);
            return copy;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        /// <summary>
        /// This stub sends no OnEnable or OnDisable, unlike Unity.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(required.type) == null)
                    AddComponent(required.type);
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Engine.Send(c, "Awake");
            return c;
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

        // Calls the method of that name, private ones too, on each behaviour; nobody taking it does nothing.
        public void SendMessage(string methodName)
        {
            foreach (var b in GetComponents<MonoBehaviour>())
                Engine.Send(b, methodName);
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        // Unity 4's shortcuts: the component, added on first use.
        public AudioSource audio { get { return Shortcut<AudioSource>(); } }
        public Renderer renderer { get { return Shortcut<Renderer>(); } }
        public ParticleSystem particleSystem { get { return Shortcut<ParticleSystem>(); } }
        public Camera camera { get { return Shortcut<Camera>(); } }
        /// <summary>
        /// Unity 4's shortcut properties give null when the component is missing; this stub adds
        /// one instead.
        /// </summary>
        T Shortcut<T>() where T : Component { return GetComponent<T>() ?? AddComponent<T>(); }

        internal void DestroyTree()
        {
            foreach (var child in transform.children.ToList())
                child.gameObject.DestroyTree();
            destroyed = true;
            foreach (var c in components)
                c.destroyed = true;
            transform.parent?.children.Remove(transform);
            Engine.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public Camera camera { get { return gameObject.camera; } }

        internal virtual Component CloneTo(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal override Component CloneTo(GameObject owner)
        {
            var b = (MonoBehaviour)base.CloneTo(owner);
            b.started = false;
            return b;
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { owner = this, routine = routine };
            Engine.Step(co);
            return co;
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 localEulerAngles;

        public Vector3 position
        {
            // Parent rotation and scale play no part here, unlike Unity, where the world position
            // goes through the parent's full transform.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        // Setting the parent keeps the world position.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                var world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                parentTransform?.children.Add(this);
                position = world;
            }
        }

        public void Rotate(Vector3 eulerAngles) { localEulerAngles = localEulerAngles + eulerAngles; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }
}
