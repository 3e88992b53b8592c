// Stand-in for the Unity engine: bodies, colliders, layers and the physics queries. Bodies move by
// their velocity each physics step; there is no gravity and no collision response (contacts come
// from the host).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component { }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool simulated = true;
        public float mass = 1f;

        /// <summary>
        /// Sets the transform at once here, whereas Unity's MovePosition moves the body during the
        /// next physics step.
        /// </summary>
        public void MovePosition(Vector2 position) => transform.position = new Vector3(position.x, position.y, transform.position.z);
        public void AddForce(Vector2 force) => velocity += force / mass * Time.fixedDeltaTime;
    }

    public class FixedJoint2D : Behaviour { }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
    }

    public class Collider : Behaviour { }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal (Vector3 min, Vector3 max) Box()
        {
            Vector3 s = transform.localScale, c = transform.position + center;
            var half = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) / 2;
            return (c - half, c + half);
        }
    }

    public struct ContactPoint2D
    {
        public Vector2 point;
    }

    public class Collision2D
    {
        public Collider2D collider { get; }
        public GameObject gameObject => collider.gameObject;
        public ContactPoint2D[] contacts { get; }

        internal Collision2D(Collider2D other, Vector2 point)
        {
            collider = other;
            contacts = new[] { new ContactPoint2D { point = point } };
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform => collider.transform;
    }

    public struct LayerMask
    {
        static Dictionary<string, int> layers = new();
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };

        public static int NameToLayer(string name)
        {
            if (name == "Default") return 0;
            // A name not met before gets the next number from 1 up, where Unity gives -1 for a
            // layer that is not defined.
            if (!layers.TryGetValue(name, out int layer)) layers[name] = layer = layers.Count + 1;
            return layer;
        }

        public static int GetMask(params string[] names)
        {
            int mask = 0;
            foreach (var n in names) mask |= 1 << NameToLayer(n);
            return mask;
        }
    }

    public static class Physics
    {
        static float Axis(Vector3 v, int i) => i == 0 ? v.x : i == 1 ? v.y : v.z;
        internal static bool InMask(Behaviour c, int mask) => c.enabled && (mask & (1 << c.gameObject.layer)) != 0;

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            direction = direction.normalized;
            float best = float.MaxValue;
            foreach (var box in Engine.Live<BoxCollider>())
            {
                if (!InMask(box, layerMask)) continue;
                var (min, max) = box.Box();
                // Starting near at 0 lets a box that holds the origin be hit at distance 0,
                // whereas Unity's Raycast does not detect colliders the ray starts inside.
                float near = 0, far = maxDistance;
                bool miss = false;
                for (int i = 0; i < 3 && !miss; i++)
                {
                    float o = Axis(origin, i), d = Axis(direction, i), lo = Axis(min, i), hi = Axis(max, i);
                    if (Math.Abs(d) < 1e-6f) { miss = o < lo || o > hi; continue; }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                    miss = near > far;
                }
                if (miss || near >= best) continue;
                best = near;
                hitInfo = new RaycastHit { collider = box, point = origin + direction * near, distance = near };
            }
            return hitInfo.collider is not null;
        }

        public static bool CheckSphere(Vector3 position, float radius, int layerMask)
        {
            foreach (var box in Engine.Live<BoxCollider>())
            {
                if (!InMask(box, layerMask)) continue;
                var (min, max) = box.Box();
                var nearest = new Vector3(Math.Clamp(position.x, min.x, max.x), Math.Clamp(position.y, min.y, max.y), Math.Clamp(position.z, min.z, max.z));
                if ((nearest - position).magnitude <= radius) return true;
            }
            return false;
        }
    }

    public static class Physics2D
    {
        static IEnumerable<(BoxCollider2D box, Vector2 min, Vector2 max)> Boxes(int layerMask)
        {
            foreach (var box in Engine.Live<BoxCollider2D>())
            {
                if (!Physics.InMask(box, layerMask)) continue;
                Vector3 s = box.transform.localScale;
                Vector2 c = (Vector2)box.transform.position + box.offset;
                var half = new Vector2(Math.Abs(box.size.x * s.x), Math.Abs(box.size.y * s.y)) / 2;
                yield return (box, c - half, c + half);
            }
        }

        /// <summary>
        /// The angle is ignored and both boxes stay axis-aligned, whereas Unity turns the query box
        /// by it.
        /// </summary>
        public static Collider2D OverlapBox(Vector2 point, Vector2 size, float angle, int layerMask)
        {
            foreach (var (box, min, max) in Boxes(layerMask))
                if (Math.Abs(point.x - (min.x + max.x) / 2) <= (size.x + max.x - min.x) / 2 &&
                    Math.Abs(point.y - (min.y + max.y) / 2) <= (size.y + max.y - min.y) / 2) return box;
            return null;
        }

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            foreach (var (box, min, max) in Boxes(layerMask))
            {
                var nearest = new Vector2(Math.Clamp(point.x, min.x, max.x), Math.Clamp(point.y, min.y, max.y));
                if ((nearest - point).magnitude <= radius) return box;
            }
            return null;
        }
    }
}
