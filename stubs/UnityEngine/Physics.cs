// Stand-in for Unity's 3D physics, worked in the x/y plane: rigidbodies with gravity and forces, box, sphere and
// capsule colliders sized by the transform and turned about z, solid contacts that push a body out and take away
// the velocity into the surface, collision and trigger messages, and raycasts from the camera.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Simulate runs one step: it builds outlines for enabled colliders on active objects, moves
    /// each non-kinematic body by its velocity, refreshes the moved outlines, then pushes each body
    /// out of solid overlaps in three passes. The touching and trigger pairs found are kept in
    /// contacts and triggers between steps, and comparing the old set with the new one chooses the
    /// Enter, Stay or Exit message; Reset clears both along with the ignored layer pairs. Raycasts
    /// ignore the ray's direction: a collider is hit when its x/y outline holds the ray origin, and
    /// the distance is the z gap.
    /// </summary>
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
        FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    public struct LayerMask
    {
        static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "NoHit", "Player", "Rival" };
        public static int NameToLayer(string layerName) { return names.IndexOf(layerName); }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float mass = 1f;
        public float drag;
        public bool useGravity = true;
        public bool isKinematic;
        public bool freezeRotation;
        public RigidbodyConstraints constraints;
        internal Vector3 acceleration;

        /// <summary>
        /// Unity gives mode a default of ForceMode.Force, but here it must be passed. Force and
        /// Acceleration add to acceleration, which Simulate applies for one step and then clears.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Force: acceleration += force / mass; break;
                case ForceMode.Acceleration: acceleration += force; break;
                case ForceMode.Impulse: velocity += force / mass; break;
                case ForceMode.VelocityChange: velocity += force; break;
            }
        }
    }

    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;

        public Rigidbody attachedRigidbody
        {
            get { for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.gameObject.GetComponent<Rigidbody>(); if (r != null) return r; } return null; }
        }
        public Bounds bounds
        {
            get
            {
                Vector2[] p = Shape();
                float x0 = p.Min(v => v.x), x1 = p.Max(v => v.x), y0 = p.Min(v => v.y), y1 = p.Max(v => v.y);
                // Unlike Unity's 3D bounds, these have zero depth and are centred on the
                // transform's z. The x/y extent is the box around the collider's polygon outline.
                return new Bounds(new Vector3((x0 + x1) / 2, (y0 + y1) / 2, transform.position.z), new Vector3(x1 - x0, y1 - y0, 0));
            }
        }

        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            if (!Physics.Usable(this) || !Physics.Contains(Shape(), ray.origin)) return false;
            hitInfo = Physics.Hit(this, ray);
            return hitInfo.distance <= maxDistance;
        }

        /// <summary>The collider's outline in world x/y, a convex polygon.</summary>
        internal abstract Vector2[] Shape();

        internal Vector2[] Round(Vector3 localA, Vector3 localB, float radius)
        {
            Vector3 s = transform.lossyScale;
            float r = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y));
            Vector2 a = transform.TransformPoint(localA), b = transform.TransformPoint(localB);
            Vector2 d = (b - a).normalized;
            if (d == Vector2.zero) d = new Vector2(1, 0);
            float start = Mathf.Atan2(d.y, d.x) - Mathf.PI / 2;
            var pts = new List<Vector2>();
            for (int i = 0; i <= 8; i++) { float t = start + Mathf.PI * i / 8; pts.Add(b + new Vector2(Mathf.Cos(t), Mathf.Sin(t)) * r); }
            for (int i = 0; i <= 8; i++) { float t = start + Mathf.PI + Mathf.PI * i / 8; pts.Add(a + new Vector2(Mathf.Cos(t), Mathf.Sin(t)) * r); }
            return pts.ToArray();
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override Vector2[] Shape()
        {
            Vector3 h = size / 2;
            return new Vector2[] {
                transform.TransformPoint(center + new Vector3(-h.x, -h.y, 0)), transform.TransformPoint(center + new Vector3(h.x, -h.y, 0)),
                transform.TransformPoint(center + new Vector3(h.x, h.y, 0)), transform.TransformPoint(center + new Vector3(-h.x, h.y, 0)) };
        }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override Vector2[] Shape() { return Round(center, center, radius); }
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
        public float height = 2f;
        public int direction = 1;
        internal override Vector2[] Shape()
        {
            if (direction == 2) return Round(center, center, radius);
            Vector3 axis = direction == 0 ? Vector3.right : Vector3.up;
            float half = Mathf.Max(height / 2 - radius, 0f);
            return Round(center - axis * half, center + axis * half, radius);
        }
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject { get { Rigidbody r = collider.attachedRigidbody; return r != null ? r.gameObject : collider.gameObject; } }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static HashSet<(Collider, Collider)> triggers = new HashSet<(Collider, Collider)>();

        static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();

        internal static void Reset() { gravity = new Vector3(0, -9.81f, 0); contacts.Clear(); triggers.Clear(); ignored.Clear(); }

        /// <summary>The project's layer collision matrix: two layers that pass through each other.</summary>
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            if (ignore) { ignored.Add((layer1, layer2)); ignored.Add((layer2, layer1)); }
            else { ignored.Remove((layer1, layer2)); ignored.Remove((layer2, layer1)); }
        }

        static bool Ignored(Collider a, Collider b) { return ignored.Contains((a.gameObject.layer, b.gameObject.layer)); }

        internal static bool Usable(Collider c) { return !c.destroyed && c.enabled && c.gameObject.activeInHierarchy; }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Collider best = null;
            foreach (Collider c in All())
                if (c.gameObject.layer != LayerMask.NameToLayer("Ignore Raycast") && Contains(c.Shape(), ray.origin)
                    && (best == null || c.transform.position.z < best.transform.position.z || (c.transform.position.z == best.transform.position.z && c.id > best.id)))
                    best = c;
            if (best == null) return false;
            hitInfo = Hit(best, ray);
            return hitInfo.distance <= maxDistance;
        }

        internal static RaycastHit Hit(Collider c, Ray ray)
        {
            return new RaycastHit { collider = c, distance = Mathf.Abs(c.transform.position.z - ray.origin.z) };
        }

        static List<Collider> All()
        {
            return Engine.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled).ToList();
        }

        // A collider's outline and its bounds, worked out once a step.
        class Outline
        {
            public Collider c; public Rigidbody body; public Vector2[] shape; public float x0, x1, y0, y1;
            public Outline(Collider c)
            {
                this.c = c; body = c.attachedRigidbody; Refresh();
            }
            public void Refresh()
            {
                shape = c.Shape();
                x0 = y0 = float.MaxValue; x1 = y1 = float.MinValue;
                foreach (Vector2 p in shape) { x0 = Mathf.Min(x0, p.x); x1 = Mathf.Max(x1, p.x); y0 = Mathf.Min(y0, p.y); y1 = Mathf.Max(y1, p.y); }
            }
            public bool Near(Outline o) { return x0 <= o.x1 + 0.1f && o.x0 <= x1 + 0.1f && y0 <= o.y1 + 0.1f && o.y0 <= y1 + 0.1f; }
        }

        internal static void Simulate(float dt)
        {
            if (dt <= 0f) return;
            List<Outline> all = All().Select(c => new Outline(c)).ToList();
            var bodies = all.Select(o => o.body).Concat(Engine.Live().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Rigidbody>()))
                .Where(r => r != null).Distinct().ToList();

            foreach (Rigidbody rb in bodies.Where(r => !r.isKinematic))
            {
                Vector3 a = rb.acceleration + (rb.useGravity ? gravity : Vector3.zero);
                rb.velocity += a * dt;
                if (rb.drag > 0) rb.velocity *= Mathf.Clamp01(1f - rb.drag * dt);
                Freeze(rb);
                rb.transform.position += rb.velocity * dt;
                // Only spin about z is applied here, while Unity also turns bodies by the x and y
                // parts of angularVelocity.
                if ((rb.constraints & RigidbodyConstraints.FreezeRotationZ) == 0 && !rb.freezeRotation && rb.angularVelocity.z != 0)
                    rb.transform.rotation = Quaternion.Euler(0, 0, rb.angularVelocity.z * dt * Mathf.Rad2Deg) * rb.transform.rotation;
            }
            foreach (Rigidbody rb in bodies) rb.acceleration = Vector3.zero;
            foreach (Outline o in all.Where(o => o.body != null)) o.Refresh();

            // Solid contacts: each moving body is pushed out of what it overlaps.
            var touching = new HashSet<(Collider, Collider)>();
            var solid = all.Where(o => !o.c.isTrigger).ToList();
            // Unlike Unity's solver, only this body moves: it is pushed out and loses its velocity
            // into the surface. The other body gets no impulse, and mass plays no part.
            foreach (Rigidbody rb in bodies.Where(r => !r.isKinematic))
            {
                var mine = solid.Where(o => o.body == rb).ToList();
                for (int pass = 0; pass < 3; pass++)
                    foreach (Outline m in mine)
                        foreach (Outline other in solid)
                        {
                            if (other.body == rb || !m.Near(other) || Ignored(m.c, other.c)) continue;
                            Vector2 push;
                            if (!Overlap(m.shape, other.shape, out push)) continue;
                            touching.Add(m.c.id < other.c.id ? (m.c, other.c) : (other.c, m.c));
                            if (push.magnitude < 1e-4f) continue;
                            // This push ignores position constraints, which in this stub only zero
                            // velocity, whereas in Unity a frozen axis stays fixed.
                            rb.transform.position += (Vector3)push;
                            Vector3 n = push.normalized;
                            float vn = Vector3.Dot(rb.velocity, n);
                            if (vn < 0) rb.velocity -= n * vn;
                            foreach (Outline o in mine) o.Refresh();
                        }
            }
            Dispatch(contacts, touching, true);
            contacts = touching;

            // Triggers: an overlap with a trigger, where one side has a rigidbody.
            var inside = new HashSet<(Collider, Collider)>();
            foreach (Outline a in all.Where(o => o.body != null))
                foreach (Outline b in all)
                {
                    if (a == b || (!a.c.isTrigger && !b.c.isTrigger) || a.body == b.body || !a.Near(b) || Ignored(a.c, b.c)) continue;
                    Vector2 push;
                    if (Overlap(a.shape, b.shape, out push)) inside.Add(a.c.id < b.c.id ? (a.c, b.c) : (b.c, a.c));
                }
            Dispatch(triggers, inside, false);
            triggers = inside;
        }

        static void Freeze(Rigidbody rb)
        {
            Vector3 v = rb.velocity;
            if ((rb.constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
            if ((rb.constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
            if ((rb.constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
            rb.velocity = v;
        }

        static void Dispatch(HashSet<(Collider, Collider)> before, HashSet<(Collider, Collider)> now, bool collision)
        {
            string kind = collision ? "OnCollision" : "OnTrigger";
            foreach (var p in now) Send(p, kind + (before.Contains(p) ? "Stay" : "Enter"), collision);
            foreach (var p in before) if (!now.Contains(p) && Usable(p.Item1) && Usable(p.Item2)) Send(p, kind + "Exit", collision);
        }

        static void Send((Collider, Collider) pair, string message, bool collision)
        {
            Deliver(pair.Item1, pair.Item2, message, collision);
            Deliver(pair.Item2, pair.Item1, message, collision);
        }

        static void Deliver(Collider self, Collider other, string message, bool collision)
        {
            if (!Usable(self) || !Usable(other)) return;
            object arg = collision ? (object)new Collision { collider = other } : other;
            Rigidbody rb = self.attachedRigidbody;
            var targets = new List<GameObject>();
            if (!collision || rb == null) targets.Add(self.gameObject);
            if (rb != null && !targets.Contains(rb.gameObject)) targets.Add(rb.gameObject);
            foreach (GameObject go in targets)
                if (go.activeInHierarchy) go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
        }

        // ---- convex polygons in x/y ----
        static float Area(Vector2[] poly)
        {
            float a = 0f;
            for (int i = 0; i < poly.Length; i++) { Vector2 p = poly[i], q = poly[(i + 1) % poly.Length]; a += p.x * q.y - q.x * p.y; }
            return Mathf.Abs(a) / 2f;
        }

        internal static bool Contains(Vector2[] poly, Vector2 p)
        {
            if (Area(poly) < 1e-6f) return false;
            bool? side = null;
            for (int i = 0; i < poly.Length; i++)
            {
                Vector2 a = poly[i], b = poly[(i + 1) % poly.Length];
                float cross = (b.x - a.x) * (p.y - a.y) - (b.y - a.y) * (p.x - a.x);
                if (Mathf.Abs(cross) < 1e-6f) continue;
                if (side == null) side = cross > 0;
                else if (side != (cross > 0)) return false;
            }
            return true;
        }

        /// <summary>Separating axes: true when the two overlap; push moves the first out of the second.</summary>
        internal static bool Overlap(Vector2[] a, Vector2[] b, out Vector2 push)
        {
            push = Vector2.zero;
            if (Area(a) < 1e-6f || Area(b) < 1e-6f) return false;
            float best = float.MaxValue;
            Vector2 axisBest = Vector2.zero;
            foreach (Vector2[] poly in new[] { a, b })
                for (int i = 0; i < poly.Length; i++)
                {
                    Vector2 e = poly[(i + 1) % poly.Length] - poly[i];
                    Vector2 axis = new Vector2(-e.y, e.x).normalized;
                    if (axis == Vector2.zero) continue;
                    float a0, a1, b0, b1;
                    Project(a, axis, out a0, out a1);
                    Project(b, axis, out b0, out b1);
                    float depth = Mathf.Min(a1 - b0, b1 - a0);
                    if (depth < -0.01f) return false;
                    if (depth < best) { best = depth; axisBest = (a0 + a1) / 2 < (b0 + b1) / 2 ? -axis : axis; }
                }
            push = axisBest * Mathf.Max(best, 0f);
            return true;
        }

        static void Project(Vector2[] poly, Vector2 axis, out float min, out float max)
        {
            min = float.MaxValue; max = float.MinValue;
            foreach (Vector2 p in poly) { float d = Vector2.Dot(p, axis); if (d < min) min = d; if (d > max) max = d; }
        }
    }
}
