// Stand-in for the Unity engine's object model (Object, GameObject, Component, MonoBehaviour,
// Transform): a small runtime that runs the game's scripts as Unity does. Engine.cs drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        private static int NextId;
        private readonly int Id = ++NextId;
        internal bool Destroyed;

        public virtual string name { get; set; }

        public int GetInstanceID() { return Id; }

        public override string ToString() { return name; }

        private static bool Dead(Object o) { return o is null || o.Destroyed; }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            return Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return ReferenceEquals(this, other); }

        public override int GetHashCode() { return Id; }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Engine.Clone(original, null, position, rotation);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return Engine.Clone(original, parent, null, null);
        }

        public static void Destroy(Object obj) { Engine.Destroy(obj, false); }

        public static void DestroyImmediate(Object obj) { Engine.Destroy(obj, true); }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

        public static Object FindObjectOfType(Type type)
        {
            return Engine.Active().SelectMany(g => g.Components).FirstOrDefault(type.IsInstanceOfType);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            // Unity accepts only root objects here and warns otherwise. This marks the whole
            // hierarchy the object sits in.
            go.Root.KeptOnLoad = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();
        internal bool Template;
        internal bool KeptOnLoad;
        private bool mActive = true;
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform), false);
            Engine.All.Add(this);
        }

        internal GameObject Root { get { return transform.parent == null ? this : transform.parent.gameObject.Root; } }

        // Not a template, not destroyed: part of the running scene.
        internal bool Live { get { return !Destroyed && !Root.Template; } }

        public bool activeSelf { get { return mActive; } }

        public bool activeInHierarchy { get { return mActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public bool CompareTag(string value) { return tag == value; }

        public void SetActive(bool value)
        {
            mActive = value;
            if (value)
            {
                Engine.AwakeAll(this);
            }
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type) { return AddComponent(type, true); }

        internal Component AddComponent(Type type, bool awake)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.Owner = this;
            Components.Add(c);
            if (awake)
            {
                Engine.AwakeAll(this);
            }
            return c;
        }

        public T GetComponent<T>() { return Components.OfType<T>().FirstOrDefault(); }

        public T[] GetComponents<T>() { return Components.OfType<T>().ToArray(); }

        internal IEnumerable<GameObject> Tree()
        {
            return new[] { this }.Concat(transform.Children.SelectMany(t => t.gameObject.Tree()));
        }
    }

    public class Component : Object
    {
        internal GameObject Owner;
        public GameObject gameObject { get { return Owner; } }
        public Transform transform { get { return Owner.transform; } }
        public override string name { get { return Owner.name; } set { Owner.name = value; } }
        public T GetComponent<T>() { return Owner.GetComponent<T>(); }

        // Prints one line for a change the player sees or hears; templates and loading stay quiet.
        internal void Report(string what)
        {
            if (Owner.Live && !Engine.Loading)
            {
                Engine.Print(name + ": " + what);
            }
        }

        // Sets a state the player sees or hears, and reports it only when it changes.
        internal void Change<T>(ref T state, T value, string what)
        {
            if (!EqualityComparer<T>.Default.Equals(state, value))
            {
                state = value;
                Report(what);
            }
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool Awoken;
        internal bool Started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

        public void StopAllCoroutines() { Engine.StopCoroutines(this); }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> Children = new List<Transform>();
        private Transform mParent;
        public Vector3 localPosition;
        /// <summary>
        /// This is the object's own rotation about z. It neither includes the parent's rotation, as
        /// Unity's world rotation does, nor changes when the parent turns.
        /// </summary>
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public int childCount { get { return Children.Count; } }

        public Transform GetChild(int index) { return Children[index]; }

        public Vector3 position
        {
            // World position is the parent's position plus localPosition, so the parent's rotation
            // and scale are ignored, unlike Unity. For example, a child at local (1, 0) under a
            // parent turned 90 degrees sits at the parent plus (1, 0) here, but at the parent plus
            // (0, 1) in Unity.
            get { return mParent == null ? localPosition : mParent.position + localPosition; }
            set { localPosition = mParent == null ? value : value - mParent.position; }
        }

        public Transform parent
        {
            get { return mParent; }
            set { Vector3 world = position; SetParent(value); position = world; }
        }

        internal void SetParent(Transform value)
        {
            if (mParent != null) mParent.Children.Remove(this);
            mParent = value;
            if (value != null) value.Children.Add(this);
        }

        // Moves along the object's own rotated axes.
        public void Translate(Vector3 translation) { position += rotation * translation; }

        public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }
    }

    public class Coroutine
    {
        internal IEnumerator Routine;
        internal MonoBehaviour Owner;
        internal double ResumeAt;
        internal int YieldFrame;
        internal bool Done;
    }

    public class WaitForSeconds
    {
        internal float Seconds;
        public WaitForSeconds(float seconds) { Seconds = seconds; }
    }
}
