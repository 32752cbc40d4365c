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
            if ((object)a == null)
                return (object)b == null || b.m_Destroyed;
            if ((object)b == null)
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

        /// <summary>
        /// Only GameObjects can be destroyed here, because a component passed in throws
        /// InvalidCastException at the cast, whereas Unity destroys just that component.
        /// </summary>
        public static void Destroy(Object obj) { Engine.QueueDestroy((GameObject)obj); }

        // 游戏只复制 GameObject
        public static T Instantiate<T>(T original) where T : Object { return (T)(Object)Engine.Clone(original as GameObject, null, false); }
        /// <summary>
        /// A component passed to either overload reaches Engine.Clone as null, whereas Unity clones
        /// the component's whole GameObject and returns the matching component.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)(Object)Engine.Clone(original as GameObject, parent, false); }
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

        // 游戏只开关 UI 组件（它们没有 OnEnable/OnDisable）
        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
    }

    public sealed class GameObject : Object
    {
        static readonly HashSet<string> s_Tags = new HashSet<string> { "Untagged", "Respawn", "Finish", "EditorOnly",
            "MainCamera", "Player", "GameController", "Menu", "Theme", "Rival", "Chopsticks", "True", "False", "Chopone", "Choptwo" };

        internal readonly List<Component> m_Components = new List<Component>(2);
        internal readonly RectTransform m_Transform;
        internal bool m_ActiveSelf = true;
        internal bool m_Live;        // 在场景中且 activeInHierarchy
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
                Engine.s_Roots.Add(this);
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
            foreach (Component c in m_Components)
            {
                if (c is T found)
                    return found;
            }
            // Unlike Unity, which returns null when no component matches, this stub adds and
            // returns a new component of any type that Engine.IsEngineType accepts.
            if (Engine.IsEngineType(typeof(T)))
                return (T)(object)AddComponent(typeof(T));
            return default(T);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        internal Component AddComponent(Type type)
        {
            Component c = Engine.CreateComponent(this, type);
            if (c is MonoBehaviour mb && m_Live)
                mb.Activate();
            return c;
        }
    }
}
