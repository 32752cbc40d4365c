// Stand-in for Unity's Transform and RectTransform: parent/child tree, sibling order, TRS maths as Unity.
using System;
using System.Collections.Generic;
using UnityHost;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Vector3 m_LocalPosition;
        internal Quaternion m_LocalRotation = Quaternion.identity;
        internal Vector3 m_LocalScale = Vector3.one;
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();

        internal Transform() { }

        // ---- 层级 ----
        public Transform parent { get { return m_Parent; } }

        public int childCount { get { return m_Children.Count; } }

        public Transform GetChild(int index) { return m_Children[index]; }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == m_Parent)
                return;
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            Detach();
            m_Parent = p;
            // A null parent throws NullReferenceException here, whereas Unity's SetParent(null)
            // makes the object a scene root.
            p.m_Children.Add(this);
            if (worldPositionStays)
            {
                position = wp;
                rotation = wr;
                Vector3 ps = p.lossyScale;
                m_LocalScale = new Vector3(SafeDiv(ws.x, ps.x), SafeDiv(ws.y, ps.y), SafeDiv(ws.z, ps.z));
            }
            Engine.Refresh(m_GameObject);
        }

        internal void Detach()
        {
            if (m_Parent != null)
                m_Parent.m_Children.Remove(this);
            else
                Engine.s_Roots.Remove(m_GameObject);
            m_Parent = null;
        }

        // 只查直接子物体，支持 "a/b"；找不到时按名字创建（激活）并返回
        public Transform Find(string n)
        {
            Transform cur = this;
            foreach (string part in n.Split('/'))
            {
                Transform found = null;
                foreach (Transform c in cur.m_Children)
                {
                    if (c.m_GameObject.m_Name == part)
                    {
                        found = c;
                        break;
                    }
                }
                if (found == null)
                {
                    found = new GameObject(part, false).m_Transform;
                    found.m_Parent = cur;
                    cur.m_Children.Add(found);
                    Engine.Refresh(found.m_GameObject);
                }
                cur = found;
            }
            return cur;
        }

        /// <summary>
        /// On a root object this throws on the null parent, whereas Unity returns its place among
        /// the scene roots.
        /// </summary>
        public int GetSiblingIndex() { return m_Parent.m_Children.IndexOf(this); }

        public void SetSiblingIndex(int index)
        {
            // A root object throws here too, whereas Unity reorders it among the scene roots.
            List<Transform> list = m_Parent.m_Children;
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }

        public void SetAsFirstSibling() { SetSiblingIndex(0); }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

        // ---- 局部量 ----
        public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
        public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }
        public Vector3 localEulerAngles
        {
            get { return m_LocalRotation.eulerAngles; }
            set { m_LocalRotation = Quaternion.Euler(value); }
        }

        // ---- 世界量 ----
        public Vector3 position
        {
            get { return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
            set { m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
            set { m_LocalRotation = Quaternion.NormalizeSafe(m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value); }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        internal Vector3 lossyScale
        {
            get { return m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); }
        }

        internal Vector3 TransformPoint(Vector3 p)
        {
            Vector3 q = m_LocalPosition + m_LocalRotation * Vector3.Scale(m_LocalScale, p);
            return m_Parent == null ? q : m_Parent.TransformPoint(q);
        }

        internal Vector3 InverseTransformPoint(Vector3 p)
        {
            if (m_Parent != null)
                p = m_Parent.InverseTransformPoint(p);
            return InvScale(Quaternion.Inverse(m_LocalRotation) * (p - m_LocalPosition));
        }

        internal Vector3 InverseTransformVector(Vector3 v)
        {
            if (m_Parent != null)
                v = m_Parent.InverseTransformVector(v);
            return InvScale(Quaternion.Inverse(m_LocalRotation) * v);
        }

        Vector3 InvScale(Vector3 v)
        {
            return new Vector3(SafeDiv(v.x, m_LocalScale.x), SafeDiv(v.y, m_LocalScale.y), SafeDiv(v.z, m_LocalScale.z));
        }

        static float SafeDiv(float a, float s) { return Math.Abs(s) < Vector3.kEpsilon ? 0f : a / s; }

        // ---- 运动（同 Unity 源码） ----
        public void Translate(Vector3 translation) { position += rotation * translation; }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }

        public void Rotate(Vector3 eulers) { m_LocalRotation = Quaternion.NormalizeSafe(m_LocalRotation * Quaternion.Euler(eulers)); }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Vector3 worldPos = position;
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            Vector3 dif = q * (worldPos - point);
            position = point + dif;
            // RotateAroundInternal：局部轴上转 angle
            Vector3 localAxis = Quaternion.Inverse(rotation) * axis;
            if (localAxis.sqrMagnitude > Vector3.kEpsilon)
            {
                localAxis = localAxis.normalized;
                m_LocalRotation = Quaternion.NormalizeSafe(m_LocalRotation * Quaternion.AngleAxis(angle, localAxis));
            }
        }
    }

    public sealed class RectTransform : Transform
    {
        internal Vector2 m_SizeDelta = new Vector2(100, 100);

        public Vector2 anchoredPosition
        {
            get { return new Vector2(m_LocalPosition.x, m_LocalPosition.y); }
            set { m_LocalPosition = new Vector3(value.x, value.y, m_LocalPosition.z); }
        }

        public Vector2 sizeDelta { get { return m_SizeDelta; } set { m_SizeDelta = value; } }

        /// <summary>
        /// In this stub x and y stay 0, whereas Unity places the rect by the pivot, at minus half
        /// the size for the default centre pivot (for example -50, -50 for 100 by 100).
        /// </summary>
        public Rect rect { get { return new Rect { width = m_SizeDelta.x, height = m_SizeDelta.y }; } }
    }
}
