// Stand-in for the Unity engine (UnityEngine): colliders kept as plain shapes, 2D raycasts against boxes, layers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
        public Vector3 center { get; set; }
    }

    public class SphereCollider : Collider { }
    public class CapsuleCollider : Collider { }
    public class MeshCollider : Collider { }
    public class CharacterController : Collider { }

    public class Collider2D : Behaviour
    {
        internal static readonly List<Collider2D> s_all = new List<Collider2D>();

        public Collider2D() { s_all.Add(this); }

        public Vector2 offset { get; set; }
    }

    /// <summary>An axis-aligned box; added beside a SpriteRenderer with no size set, it takes the sprite's bounds.</summary>
    public class BoxCollider2D : Collider2D
    {
        private Vector2? m_size;

        public Vector2 size
        {
            get { return m_size ?? new Vector2(1, 1); }
            set { m_size = value; }
        }

        private void Awake()
        {
            Sprite sprite = GetComponent<SpriteRenderer>()?.sprite;
            if (m_size == null && sprite != null)
            {
                Bounds b = sprite.bounds;
                size = b.size;
                offset = b.center;
            }
        }

        /// <summary>World-space box, from the transform's position and scale (rotation is not applied).</summary>
        internal Rect WorldRect()
        {
            Vector3 s = transform.lossyScale;
            Vector2 c = (Vector2)transform.position + Vector2.Scale(offset, s);
            float w = Math.Abs(size.x * s.x), h = Math.Abs(size.y * s.y);
            return new Rect(c.x - w / 2f, c.y - h / 2f, w, h);
        }
    }

    public class Rigidbody : Component { }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public float distance;

        public Transform transform => collider != null ? collider.transform : null;
    }

    public static class Physics { }

    public static class Physics2D
    {
        /// <summary>
        /// The first enabled box on an active scene object that the ray meets within distance; a zero
        /// direction tests the origin point. Ties go to the box nearest the camera (lowest z),
        /// then to the one added last.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity)
        {
            RaycastHit2D best = default(RaycastHit2D);
            float bestT = float.PositiveInfinity, bestZ = 0f;
            Vector2 dir = direction.normalized;
            Collider2D.s_all.RemoveAll(c => !Object.Alive(c));
            for (int i = Collider2D.s_all.Count - 1; i >= 0; i--)
            {
                BoxCollider2D box = Collider2D.s_all[i] as BoxCollider2D;
                if (box == null || !box.enabled || !box.gameObject.m_inScene || !box.gameObject.activeInHierarchy) continue;
                if (!Enter(box.WorldRect(), origin, dir, out float t) || t > distance) continue;
                float z = box.transform.position.z;
                if (t < bestT || t == bestT && z < bestZ)
                {
                    best = new RaycastHit2D { collider = box, point = origin + dir * t, distance = t };
                    bestT = t;
                    bestZ = z;
                }
            }
            return best;
        }

        /// <summary>Slab test: the distance along dir at which the ray enters (0 when it starts inside).</summary>
        private static bool Enter(Rect r, Vector2 o, Vector2 dir, out float t)
        {
            float lo = 0f, hi = float.PositiveInfinity;
            t = 0f;
            if (!Slab(o.x, dir.x, r.xMin, r.xMax, ref lo, ref hi) || !Slab(o.y, dir.y, r.yMin, r.yMax, ref lo, ref hi)) return false;
            t = lo;
            return true;
        }

        private static bool Slab(float o, float d, float min, float max, ref float lo, ref float hi)
        {
            if (d == 0f) return o >= min && o <= max;
            float a = (min - o) / d, b = (max - o) / d;
            lo = Math.Max(lo, Math.Min(a, b));
            hi = Math.Min(hi, Math.Max(a, b));
            return lo <= hi;
        }
    }

    public struct LayerMask
    {
        /// <summary>The engine's built-in layers and the project's own (NGUI 8, BattleScenLayer 9); -1 for other names.</summary>
        private static readonly Dictionary<string, int> s_layers = new Dictionary<string, int>
        {
            { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 },
            { "NGUI", 8 }, { "BattleScenLayer", 9 },
        };

        public static int NameToLayer(string layerName) => s_layers.TryGetValue(layerName, out int l) ? l : -1;
    }
}
