// Stand-in for Unity's UnityEngine.Object, GameObject, Component, Behaviour and MonoBehaviour.
// Not Unity: a plain scene of named objects that the frame step in Engine.cs drives.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private string _name;
        internal bool IsDestroyed;

        public virtual string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.IsDestroyed;
        }

        /// <summary>
        /// Takes effect at once: the object counts as null and leaves its list straight away. Unity
        /// waits until the end of the frame. No OnDestroy message is sent to scripts, unlike Unity.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (IsNull(obj)) return;
            obj.OnDestroyed();
            obj.IsDestroyed = true;
        }

        internal virtual void OnDestroyed()
        {
        }

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && IsDestroyed;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Gives only the name, where Unity adds the object's type in parentheses.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> Scene = new List<GameObject>();
        internal readonly List<Component> Components = new List<Component>();
        private bool _activeSelf = true;
        private readonly Transform _transform;

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform, unlike Unity, which gives a plain Transform
            // unless the object is UI.
            _transform = new RectTransform();
            _transform.gameObject = this;
            Components.Add(_transform);
            Scene.Add(this);
        }

        public Transform transform
        {
            get { return _transform; }
        }

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        public bool activeInHierarchy
        {
            get { return _activeSelf && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            _activeSelf = value;
            if (value) Engine.AwakePending();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            Components.Add(component);
            if (component is MonoBehaviour behaviour) Engine.Register(behaviour);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in Components)
            {
                if (component is T found) return found;
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            var found = new List<T>();
            foreach (Component component in Components)
            {
                if (component is T match) found.Add(match);
            }
            return found.ToArray();
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in Scene)
            {
                // Matches the whole name only. Unity also takes a name with '/' as a path through
                // the hierarchy.
                if (go.name == name && go.activeInHierarchy) return go;
            }
            return null;
        }

        internal override void OnDestroyed()
        {
            Scene.Remove(this);
            foreach (Component component in Components) component.IsDestroyed = true;
            foreach (Transform child in _transform.Children.ToArray()) Destroy(child.gameObject);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal override void OnDestroyed()
        {
            gameObject.Components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool IsAwake;
        internal bool IsStarted;

        public void Invoke(string methodName, float time)
        {
            Engine.Schedule(this, methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.Schedule(this, methodName, time, repeatRate);
        }

        public void CancelInvoke(string methodName)
        {
            Engine.Cancel(this, methodName);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
