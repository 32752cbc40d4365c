// Stand-in for Unity's Object, Component, Behaviour and GameObject (scene graph nodes; the lifecycle is in Host.cs).
using System;
using System.Collections.Generic;
using UnityHost;

namespace UnityEngine
{
    public class Object
    {
        internal string m_Name = "";
        internal bool m_Destroyed;

        public string name
        {
            get { return this is Component c ? c.m_GameObject.m_Name : m_Name; }
            set
            {
                if (this is Component c)
                    c.m_GameObject.m_Name = value;
                else
                    m_Name = value;
            }
        }

        // 同 Unity：已销毁的对象与 null 相等
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null, bNull = (object)b == null;
            if (aNull && bNull)
                return true;
            if (aNull)
                return b.m_Destroyed;
            if (bNull)
                return a.m_Destroyed;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other)
        {
            if (other != null && !(other is Object))
                return false;
            return this == (Object)other;
        }

        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj) { Engine.QueueDestroy(obj); }

        public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, null, false); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Engine.Clone(original, parent, false); }
        public static Object Instantiate(Object original) { return Engine.Clone(original, null, false); }
        public static Object Instantiate(Object original, Transform parent) { return Engine.Clone(original, parent, false); }

        internal Object CloneAsset() { return (Object)MemberwiseClone(); }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject.m_Transform; } }
        public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }

        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public bool CompareTag(string tag) { return m_GameObject.CompareTag(tag); }
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value)
                    return;
                m_Enabled = value;
                OnEnabledChanged();
            }
        }

        public bool isActiveAndEnabled { get { return m_Enabled && m_GameObject != null && m_GameObject.m_Live; } }

        internal virtual void OnEnabledChanged() { }
    }

    public sealed class GameObject : Object
    {
        static readonly HashSet<string> s_Tags = new HashSet<string> { "Untagged", "Respawn", "Finish", "EditorOnly",
            "MainCamera", "Player", "GameController", "Menu", "Theme", "Rival", "Chopsticks", "True", "False", "Chopone", "Choptwo" };

        internal readonly List<Component> m_Components = new List<Component>(2);
        internal readonly RectTransform m_Transform;
        internal bool m_ActiveSelf = true;
        internal bool m_Live;        // 在场景中且 activeInHierarchy
        internal bool m_SceneRoot;   // 在 Engine 的场景根列表中
        internal string m_Tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool sceneRoot)
        {
            m_Name = name;
            m_Transform = new RectTransform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            if (sceneRoot)
            {
                Engine.AddRoot(this);
                m_Live = true;
            }
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return m_Transform; } }
        public int layer { get; set; }
        public bool activeSelf { get { return m_ActiveSelf; } }
        public bool activeInHierarchy { get { return m_Live; } }

        public string tag
        {
            get { return m_Tag; }
            set
            {
                if (!s_Tags.Contains(value))
                    throw new UnityException("Tag: " + value + " is not defined.");
                m_Tag = value;
            }
        }

        public bool CompareTag(string tag) { return m_Tag == tag; }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value)
                return;
            m_ActiveSelf = value;
            Engine.Refresh(this);
        }

        public T GetComponent<T>()
        {
            Type t = typeof(T);
            foreach (Component c in m_Components)
            {
                if (c is T found)
                    return found;
            }
            if (Engine.IsAutoAdded(t))
                return (T)(object)AddComponent(t);
            return default(T);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
                return m_Transform;
            Component c = Engine.CreateComponent(this, type);
            Engine.Attached(c);
            return c;
        }
    }
}
