// Stand-in for Unity's ray casting: Physics.Raycast against oriented BoxColliders (zero thickness allowed), Ray,
// RaycastHit, Collider, BoxCollider and LayerMask (fixed layer table of the game).
using System;
using UnityHost;

namespace UnityEngine
{
    public struct Ray
    {
        Vector3 m_Origin, m_Direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            m_Origin = origin;
            m_Direction = direction.normalized;
        }

        public Vector3 origin { get { return m_Origin; } set { m_Origin = value; } }
        public Vector3 direction { get { return m_Direction; } set { m_Direction = value.normalized; } }
        public Vector3 GetPoint(float distance) { return m_Origin + m_Direction * distance; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public sealed class BoxCollider : Collider
    {
        static readonly Vector3 kEdge = new Vector3(1e-3f, 1e-3f, 1e-3f);   // 边界容差（局部单位）

        public Vector3 size { get; set; } = Vector3.one;
        public Vector3 center { get; set; }

        // 射线在盒子局部空间里做 slab 测试（边界包含在内）；返回沿世界方向的距离，未命中为 -1
        internal float Intersect(Ray ray)
        {
            Vector3 s = transform.lossyScale;
            if (s.x == 0 || s.y == 0 || s.z == 0)
                return -1;
            Vector3 o = transform.InverseTransformPoint(ray.origin);
            Vector3 d = transform.InverseTransformVector(ray.direction);
            Vector3 min = center - size * 0.5f - kEdge, max = center + size * 0.5f + kEdge;
            double t0 = 0, t1 = double.PositiveInfinity;
            if (!Slab(o.x, d.x, min.x, max.x, ref t0, ref t1) || !Slab(o.y, d.y, min.y, max.y, ref t0, ref t1)
                || !Slab(o.z, d.z, min.z, max.z, ref t0, ref t1))
                return -1;
            return (float)t0;
        }

        static bool Slab(double o, double d, double min, double max, ref double t0, ref double t1)
        {
            if (Math.Abs(d) < 1e-12)
                return o >= min && o <= max;
            double a = (min - o) / d, b = (max - o) / d;
            if (a > b)
            {
                double tmp = a;
                a = b;
                b = tmp;
            }
            t0 = Math.Max(t0, a);
            t1 = Math.Min(t1, b);
            return t0 <= t1 + 1e-9;
        }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity); }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            BoxCollider best = null;
            float bestT = float.PositiveInfinity;
            Engine.s_Colliders.RemoveAll(c => c.m_Destroyed);
            foreach (BoxCollider c in Engine.s_Colliders)
            {
                if (!c.enabled || !c.m_GameObject.m_Live)
                    continue;
                float t = c.Intersect(ray);
                if (t >= 0 && t < bestT && t <= maxDistance)
                {
                    best = c;
                    bestT = t;
                }
            }
            if (best == null)
                return false;
            hitInfo.collider = best;
            hitInfo.distance = bestT;
            hitInfo.point = ray.GetPoint(bestT);
            return true;
        }
    }

    public struct LayerMask
    {
        int m_Mask;

        public int value { get { return m_Mask; } set { m_Mask = value; } }

        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
        public static implicit operator LayerMask(int value) { return new LayerMask { m_Mask = value }; }

        public static int NameToLayer(string layerName)
        {
            switch (layerName)
            {
                case "Default": return 0;
                case "UI": return 5;
                case "Food": return 8;
                case "ChopOne": return 9;
                case "ChopTwo": return 10;
                default: return -1;
            }
        }
    }
}
