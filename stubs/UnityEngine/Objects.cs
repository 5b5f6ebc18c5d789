// Plain stand-in for the engine API that the game's scripts use (not the engine): objects,
// game objects, components, behaviours and transforms. EngineHost runs their lifecycle.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name { get; set; }

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => o is Object other ? this == other : o == null && destroyed;
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj) { if (obj != null) EngineHost.destroyLater(obj); }
        // At once; the scripts pass it only assets such as meshes.
        public static void DestroyImmediate(Object obj) { if (obj != null) obj.destroyed = true; }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject g = target as GameObject ?? (target as Component)?.gameObject;
            if (g != null) g.keep = true;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject src = original as GameObject ?? ((Component)(object)original).gameObject;
            GameObject copy = EngineHost.instantiate(src, position, rotation);
            if (original is GameObject) return (T)(object)copy;
            return (T)(object)copy.components[src.components.IndexOf((Component)(object)original)];
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep, prefab, self = true;
        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            EngineHost.register(this);
        }

        public bool activeSelf => self;
        public bool activeInHierarchy => self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool active { get => activeInHierarchy; set => SetActive(value); }

        public void SetActive(bool value)
        {
            if (value == self) return;
            bool before = activeInHierarchy;
            self = value;
            EngineHost.activeChanged(this, before);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            EngineHost.added(c);
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components) if (c is T t) return t;
            return null;
        }

        public T[] GetComponentsInChildren<T>() where T : class
        {
            List<T> found = new List<T>();
            collect(this, found);
            return found.ToArray();
        }

        static void collect<T>(GameObject g, List<T> found) where T : class
        {
            if (!g.activeInHierarchy) return;
            foreach (Component c in g.components) if (c is T t) found.Add(t);
            foreach (Transform child in g.transform.children) collect(child.gameObject, found);
        }

        public bool CompareTag(string t) => tag == t;

        /// <summary>
        /// A tag that is not defined gives null here (and an empty array below), unlike Unity,
        /// which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string t)
        {
            foreach (GameObject g in EngineHost.objects) if (g.tag == t && g.activeInHierarchy && !g.destroyed) return g;
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string t) =>
            EngineHost.objects.FindAll(g => g.tag == t && g.activeInHierarchy && !g.destroyed).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() where T : class => gameObject.GetComponentsInChildren<T>();
        public bool CompareTag(string t) => gameObject.tag == t;
        internal Component copyFor(GameObject g)
        {
            Component c = (Component)MemberwiseClone();
            c.gameObject = g;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => EngineHost.startCoroutine(this, routine);
        public void StopAllCoroutines() { EngineHost.routines.RemoveAll(r => r.owner == this); }
        public void StopCoroutine(Coroutine routine) { EngineHost.routines.RemoveAll(r => r.handle == routine); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            EngineHost.invokes.Add(new EngineHost.Invoke { owner = this, method = methodName, next = Time.time + time, rate = repeatRate });
        public void CancelInvoke() { EngineHost.invokes.RemoveAll(i => i.owner == this); }
    }

    public class Transform : Component
    {
        Vector3 pos;
        Transform up;
        internal readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// Setting the rotation leaves the children where they are, unlike Unity, where children
        /// turn with their parent; only position changes are passed on.
        /// </summary>
        public Quaternion rotation { get; set; } = Quaternion.identity;

        // Moving a transform carries its children along.
        public Vector3 position
        {
            get => pos;
            set
            {
                Vector3 d = value - pos;
                pos = value;
                foreach (Transform c in children) c.position += d;
            }
        }

        public Transform parent
        {
            get => up;
            set
            {
                up?.children.Remove(this);
                up = value;
                up?.children.Add(this);
            }
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        public void Translate(Vector3 translation) { position += rotation * translation; }
        public void Rotate(Vector3 axis, float angle) { rotation = rotation * Quaternion.AngleAxis(angle, axis); }
        public void Rotate(float xAngle, float yAngle, float zAngle) { rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public sealed class Coroutine : YieldInstruction { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }
}
