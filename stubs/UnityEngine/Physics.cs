// Stand-in for Unity's ray casting: Physics.Raycast against oriented BoxColliders (zero thickness allowed), Ray,
// RaycastHit, BoxCollider and LayerMask (fixed layer table of the game).
using System;
using UnityHost;

namespace UnityEngine
{
    public struct Ray
    {
        internal Vector3 m_Origin, m_Direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            m_Origin = origin;
            m_Direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        /// <summary>
        /// Holds only the collider in this stub, whereas Unity's RaycastHit also carries point,
        /// normal and distance.
        /// </summary>
        public BoxCollider collider { get; internal set; }
        public Transform transform { get { return collider.transform; } }
    }

    public sealed class BoxCollider : Component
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
            Vector3 o = transform.InverseTransformPoint(ray.m_Origin);
            Vector3 d = transform.InverseTransformVector(ray.m_Direction);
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
            t0 = Math.Max(t0, Math.Min(a, b));
            t1 = Math.Min(t1, Math.Max(a, b));
            return t0 <= t1 + 1e-9;
        }
    }

    public static class Physics
    {
        // 无限长，取最近的命中；失活的不算
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float bestT = float.PositiveInfinity;
            Engine.s_Colliders.RemoveAll(c => c.m_Destroyed);
            foreach (BoxCollider c in Engine.s_Colliders)
            {
                float t = c.m_GameObject.m_Live ? c.Intersect(ray) : -1;
                if (t >= 0 && t < bestT)
                {
                    hitInfo.collider = c;
                    bestT = t;
                }
            }
            return hitInfo.collider != null;
        }
    }

    public struct LayerMask
    {
        int m_Mask;

        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
        public static implicit operator LayerMask(int value) { return new LayerMask { m_Mask = value }; }

        public static int NameToLayer(string layerName)
        {
            switch (layerName)
            {
                case "Default": return 0;
                case "Food": return 8;
                case "ChopOne": return 9;
                case "ChopTwo": return 10;
                default: return -1;
            }
        }
    }
}
