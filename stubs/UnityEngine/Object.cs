// Stand-in for the engine's object model (UnityEngine): objects, game objects, components,
// transforms and behaviours, with Instantiate and Destroy as the engine does them. Not the engine:
// no rendering; PlayerLoop runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] string objectName;
        [NonSerialized] internal bool destroyed;

        public string name
        {
            get { return this is Component c && c.gameObject is not null ? c.gameObject.name : objectName; }
            set { if (this is Component c && c.gameObject is not null) c.gameObject.name = value; else objectName = value; }
        }

        internal virtual bool Alive => !destroyed;

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || !a.Alive, bNull = b is null || !b.Alive;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other is null && !Alive;
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        public static T Instantiate<T>(T original) where T : Object => Cloner.Clone(original);

        // Carried out at the end of the frame.
        public static void Destroy(Object obj)
        {
            // Only a live GameObject is queued, so destroying a component does nothing in this
            // stub, whereas Unity removes that component.
            if (obj is GameObject go && go.Alive) PlayerLoop.toDestroy.Add(go);
        }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool self = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            PlayerLoop.objects.Add(this);
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b) PlayerLoop.behaviours.Add(b);
        }

        public bool activeInHierarchy => self && (transform.parentT is null || transform.parentT.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            Attach(c);
            // Only OnEnable is sent, since this stub never sends Awake, whereas Unity calls Awake
            // on the new behaviour first.
            if (c is MonoBehaviour b && activeInHierarchy) PlayerLoop.Enable(b);
            return c;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() where T : class => components.OfType<T>().ToArray();

        // Self first, then the descendants, active or not.
        public T GetComponentInChildren<T>() where T : class => Subtree().SelectMany(g => g.components).OfType<T>().FirstOrDefault();

        internal IEnumerable<GameObject> Subtree()
        {
            yield return this;
            foreach (var child in transform.children.ToArray())
                foreach (var g in child.gameObject.Subtree()) yield return g;
        }

        public void SetActive(bool value) => ChangeActivity(() => self = value);

        // Runs OnEnable on the behaviours that the change makes active in the hierarchy.
        internal void ChangeActivity(Action change)
        {
            var was = Subtree().Where(g => g.activeInHierarchy).ToHashSet();
            change();
            foreach (var g in Subtree().ToList())
                if (g.activeInHierarchy && !was.Contains(g))
                    foreach (var b in g.components.OfType<MonoBehaviour>().ToList()) PlayerLoop.Enable(b);
        }

        static IEnumerable<GameObject> Active => PlayerLoop.objects.Where(g => g.activeInHierarchy);
        public static GameObject Find(string name) => Active.FirstOrDefault(g => g.name == name);
        /// <summary>
        /// A tag that is not defined gives null here, whereas Unity throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Active.FirstOrDefault(g => g.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Active.Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject gameObjectRef;
        public GameObject gameObject { get => gameObjectRef; internal set => gameObjectRef = value; }
        public Transform transform => gameObject?.transform;
        internal override bool Alive => gameObject is null ? !destroyed : gameObject.Alive;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();
    }

    public class Transform : Component
    {
        [NonSerialized] internal Transform parentT;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent => parentT;
        public Transform GetChild(int index) => children[index];

        public Vector3 position
        {
            // Only the parents' positions are added, so a parent's scale and rotation are ignored,
            // unlike Unity's transform hierarchy.
            get => parentT is null ? localPosition : parentT.position + localPosition;
            set => localPosition = parentT is null ? value : value - parentT.position;
        }

        public void SetParent(Transform p)
        {
            // localPosition is kept, so the world position moves with the new parent, whereas
            // Unity's SetParent keeps the world position by default.
            gameObject.ChangeActivity(() =>
            {
                parentT?.children.Remove(this);
                parentT = p;
                p?.children.Add(this);
            });
        }

        public void SetSiblingIndex(int index)
        {
            if (parentT is null) return;
            parentT.children.Remove(this);
            parentT.children.Insert(Math.Min(index, parentT.children.Count), this);
        }
    }

    public class MonoBehaviour : Component
    {
        [NonSerialized] internal bool started, everActive;

        public void Invoke(string methodName, float time) => PlayerLoop.AddInvoke(this, methodName, time, 0);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => PlayerLoop.AddInvoke(this, methodName, time, repeatRate);
        public void CancelInvoke() => PlayerLoop.invokes.RemoveAll(i => i.owner == (object)this);
        public void CancelInvoke(string methodName) => PlayerLoop.invokes.RemoveAll(i => i.owner == (object)this && i.method == methodName);
        public Coroutine StartCoroutine(IEnumerator routine) => PlayerLoop.Resume(this, routine);
    }

    public sealed class Coroutine { }
    public sealed class WaitForEndOfFrame { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    // Instantiate: clones a hierarchy with its names, tags, flags, transforms and components, and
    // points references inside the cloned hierarchy at their clones.
    static class Cloner
    {
        static readonly Dictionary<Type, FieldInfo[]> fieldsOf = new Dictionary<Type, FieldInfo[]>();

        public static T Clone<T>(T original) where T : Object
        {
            var source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var root = Copy(source, null, map);
            root.name = source.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component from)
                    foreach (var f in Fields(from.GetType())) f.SetValue(pair.Value, Remap(f.GetValue(from), map));
            // Activating the wired clone runs OnEnable where it becomes active.
            root.self = false;
            root.SetActive(source.self);
            return (T)map[original];
        }

        static GameObject Copy(GameObject from, Transform parent, Dictionary<Object, Object> map)
        {
            var to = new GameObject(from.name) { tag = from.tag, self = from.self };
            map[from] = to;
            map[from.transform] = to.transform;
            to.transform.parentT = parent;
            parent?.children.Add(to.transform);
            foreach (var c in from.components.Where(c => c is not Transform))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                to.Attach(copy);
                map[c] = copy;
            }
            foreach (var child in from.transform.children) Copy(child.gameObject, to.transform, map);
            return to;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out var clone) ? clone : o;
            if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list) copy.Add(Remap(item, map));
                return copy;
            }
            // Arrays are returned as they are, so the clone shares them with the original, whereas
            // Unity copies serialized arrays.
            return value;
        }

        static FieldInfo[] Fields(Type type)
        {
            if (!fieldsOf.TryGetValue(type, out var fields))
            {
                // Private fields are copied too, whereas Unity copies only public fields and
                // fields marked SerializeField.
                var all = new List<FieldInfo>();
                for (var t = type; t != typeof(Object); t = t.BaseType)
                    all.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(f => (f.Attributes & (FieldAttributes.NotSerialized | FieldAttributes.InitOnly)) == 0));
                fieldsOf[type] = fields = all.ToArray();
            }
            return fields;
        }
    }
}
