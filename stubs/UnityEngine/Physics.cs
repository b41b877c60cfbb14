// Stand-in for the Unity engine's 2D physics (Collider2D, BoxCollider2D, Rigidbody2D, Physics2D):
// axis-aligned collider bounds, ray casts against them, and simple rigid body motion that comes to
// rest on the solid colliders below.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
        internal bool Live => enabled && !destroyed && gameObject.activeInHierarchy;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        /// <summary>
        /// Bounds here are the size times the absolute scale, centred on the position, with no
        /// offset and no rotation, unlike Unity, whose bounds follow the box's offset and rotated
        /// corners.
        /// </summary>
        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                var scale = new Vector3(Math.Abs(s.x), Math.Abs(s.y), 1);
                return new Bounds(transform.position, Vector3.Scale(size, scale));
            }
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        public override Bounds bounds
        {
            get
            {
                float r = radius * Math.Max(Math.Abs(transform.lossyScale.x), Math.Abs(transform.lossyScale.y));
                return new Bounds(transform.position, new Vector3(2 * r, 2 * r));
            }
        }
    }

    /// <summary>A line between two points; its bounds are the box around them.</summary>
    public class EdgeCollider2D : Collider2D
    {
        public Vector2[] points = { new Vector2(-0.5f, 0), new Vector2(0.5f, 0) };
        public override Bounds bounds
        {
            get
            {
                Vector3 a = transform.TransformPoint(points[0]), b = transform.TransformPoint(points[points.Length - 1]);
                var min = new Vector3(Math.Min(a.x, b.x), Math.Min(a.y, b.y));
                var max = new Vector3(Math.Max(a.x, b.x), Math.Max(a.y, b.y));
                return new Bounds((min + max) / 2, max - min);
            }
        }
    }

    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1, mass = 1;
        public RigidbodyType2D bodyType = RigidbodyType2D.Dynamic;
        public void AddForce(Vector2 force)
        {
            if (bodyType == RigidbodyType2D.Dynamic) velocity += force / mass * Time.fixedDeltaTime;
        }

        internal void Step(float dt)
        {
            if (bodyType == RigidbodyType2D.Static) return;
            if (bodyType == RigidbodyType2D.Dynamic) velocity += Physics2D.gravity * gravityScale * dt;
            Vector3 move = velocity * dt;
            // A dynamic body comes to rest on the solid colliders under it.
            var own = GetComponent<Collider2D>();
            // Only downward motion onto the tops of other boxes is stopped here, while Unity also
            // blocks dynamic bodies sideways and from above.
            if (bodyType == RigidbodyType2D.Dynamic && own != null && !own.isTrigger && move.y < 0)
            {
                Bounds b = own.bounds;
                foreach (Bounds o in Physics2D.Solids(own, ~0))
                    if (b.min.x < o.max.x && b.max.x > o.min.x && o.max.y <= b.min.y + 1e-4f && o.max.y - b.min.y > move.y)
                    {
                        move.y = o.max.y - b.min.y;
                        velocity.y = 0;
                    }
            }
            transform.position += move;
        }
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
        public Vector2 normal { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform => collider?.transform;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        public static Vector2 gravity = new Vector2(0, -9.81f);
        internal static bool[,] ignored = new bool[32, 32];

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            ignored[layer1, layer2] = ignore;
            ignored[layer2, layer1] = ignore;
        }
        public static bool GetIgnoreLayerCollision(int layer1, int layer2) => ignored[layer1, layer2];

        internal static IEnumerable<Collider2D> Colliders(int layerMask)
        {
            foreach (var go in Host.Objects())
                if ((layerMask & (1 << go.layer)) != 0)
                    foreach (var c in go.GetComponents<Collider2D>())
                        if (c.Live) yield return c;
        }

        /// <summary>The bounds of the live non-trigger colliders in the mask that the collider's layer meets, its own object's aside.</summary>
        internal static List<Bounds> Solids(Collider2D self, int layerMask)
        {
            var solids = new List<Bounds>();
            foreach (var other in Colliders(layerMask))
                if (!other.isTrigger && other.gameObject != self.gameObject && !ignored[self.gameObject.layer, other.gameObject.layer]) solids.Add(other.bounds);
            return solids;
        }

        /// <summary>Nearest collider whose bounds the ray meets within distance.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            var best = new RaycastHit2D();
            direction = direction.normalized;
            foreach (var c in Colliders(layerMask))
            {
                // Every shape is hit as its bounding box here, so circles and edges are met at
                // their box, unlike Unity, which casts against the true shape.
                Bounds b = c.bounds;
                if (b.Contains(origin))
                    return new RaycastHit2D { collider = c, point = origin, normal = -direction, distance = 0 };
                float enter = 0, exit = distance;
                Vector2 normal = Vector2.zero;
                if (!Slab(origin.x, direction.x, b.min.x, b.max.x, ref enter, ref exit, ref normal, Vector2.right)) continue;
                if (!Slab(origin.y, direction.y, b.min.y, b.max.y, ref enter, ref exit, ref normal, Vector2.up)) continue;
                if (best.collider == null || enter < best.distance)
                    best = new RaycastHit2D { collider = c, point = origin + direction * enter, normal = normal, distance = enter };
            }
            return best;
        }

        static bool Slab(float o, float d, float min, float max, ref float enter, ref float exit, ref Vector2 normal, Vector2 axis)
        {
            if (Math.Abs(d) < 1e-8f) return o >= min && o <= max;
            float t1 = (min - o) / d, t2 = (max - o) / d;
            Vector2 n = -axis;
            if (d < 0) { (t1, t2) = (t2, t1); n = axis; }
            if (t1 > enter) { enter = t1; normal = n; }
            exit = Math.Min(exit, t2);
            return enter <= exit;
        }

        /// <summary>A ray into the scene meets the collider under its starting point.</summary>
        public static RaycastHit2D GetRayIntersection(Ray ray, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            // Only the ray's start is tested against each box, and its direction and distance are
            // ignored, unlike Unity, which follows the ray through the scene.
            foreach (var c in Colliders(layerMask))
                if (c.bounds.Contains(ray.origin))
                    return new RaycastHit2D { collider = c, point = ray.origin, normal = -(Vector2)ray.direction };
            return new RaycastHit2D();
        }
    }
}
