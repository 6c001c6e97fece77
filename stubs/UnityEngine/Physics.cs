// Stand-in for the Unity engine's physics, kept plain: box colliders without rotation, bodies that
// move by their velocity, rays and lines against the boxes. No gravity and no contact response.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger;

        /// <summary>Its own object's Rigidbody, or the nearest parent's.</summary>
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; !(t is null); t = t.parent)
                {
                    Rigidbody rb = t.GetComponent<Rigidbody>();
                    if (!(rb is null)) return rb;
                }
                return null;
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal void Bounds(out Vector3 min, out Vector3 max)
        {
            Vector3 scale = transform.lossyScale;
            Vector3 c = transform.position + Vector3.Scale(center, scale);
            Vector3 e = Vector3.Scale(size, scale) / 2;
            e = new Vector3(Math.Abs(e.x), Math.Abs(e.y), Math.Abs(e.z));
            min = c - e;
            max = c + e;
        }
    }

    public class WheelCollider : Collider
    {
        public float steerAngle;
        public float motorTorque;

        public void GetWorldPose(out Vector3 pos, out Quaternion quat)
        {
            // This gives the collider's own transform pose, while Unity gives the simulated wheel
            // pose with suspension, steering and spin.
            pos = transform.position;
            quat = transform.rotation;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float drag;
        public float angularDrag = 0.05f;
        public float mass = 1;
        public bool isKinematic;
        public bool useGravity = true;

        public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            // Velocity changes at once in this stub, while Unity stores added forces and applies
            // them at the next physics step.
            velocity += Change(transform.rotation * force, mode);
        }

        public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            // The torque is divided by mass in Change, where Unity uses the body's inertia tensor,
            // and it also takes effect at once.
            angularVelocity += Change(transform.rotation * torque, mode);
        }

        Vector3 Change(Vector3 f, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Force: return f * Time.fixedDeltaTime / mass;
                case ForceMode.Acceleration: return f * Time.fixedDeltaTime;
                case ForceMode.Impulse: return f / mass;
                default: return f;
            }
        }
    }

    public class Collision
    {
        public GameObject gameObject;
        public Vector3 impulse;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        static readonly HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            Vector3 dir = direction.normalized;
            float best = float.MaxValue;
            foreach (BoxCollider box in Boxes())
            {
                box.Bounds(out Vector3 min, out Vector3 max);
                if (Enter(origin, dir, min, max, out float d) && d <= maxDistance && d < best)
                {
                    best = d;
                    hitInfo = new RaycastHit { point = origin + dir * d, distance = d, collider = box };
                }
            }
            return !(hitInfo.collider is null);
        }

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
        {
            return Raycast(start, end - start, out hitInfo, (end - start).magnitude);
        }

        /// <summary>Where a ray enters a box; a ray that starts inside the box does not hit it.</summary>
        static bool Enter(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float dist)
        {
            float near = 0, far = float.MaxValue;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
            bool inside = true;
            for (int i = 0; i < 3; i++)
            {
                inside &= os[i] > mins[i] && os[i] < maxs[i];
                if (Math.Abs(ds[i]) < 1e-9f)
                {
                    if (os[i] < mins[i] || os[i] > maxs[i]) { dist = 0; return false; }
                    continue;
                }
                float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            dist = near;
            return !inside && near <= far;
        }

        static List<BoxCollider> Boxes()
        {
            List<BoxCollider> boxes = new List<BoxCollider>();
            foreach (GameObject go in Host.objects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is BoxCollider b && b.enabled && !b.destroyed) boxes.Add(b);
            return boxes;
        }

        /// <summary>One fixed step: bodies move by their velocity, then boxes that start to overlap
        /// send OnTriggerEnter or OnCollisionEnter to the objects that own their bodies.</summary>
        internal static void Step(float dt)
        {
            foreach (GameObject go in Host.objects.ToArray())
            {
                Rigidbody rb = go.GetComponent<Rigidbody>();
                if (rb is null || rb.isKinematic || !go.activeInHierarchy) continue;
                rb.velocity *= Mathf.Clamp01(1 - rb.drag * dt);
                rb.angularVelocity *= Mathf.Clamp01(1 - rb.angularDrag * dt);
                go.transform.position += rb.velocity * dt;
                if (rb.angularVelocity != Vector3.zero)
                    go.transform.rotation = Quaternion.Euler(rb.angularVelocity * dt * Mathf.Rad2Deg) * go.transform.rotation;
            }
            List<BoxCollider> boxes = Boxes();
            HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
            List<(BoxCollider, BoxCollider)> began = new List<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider a = boxes[i], b = boxes[j];
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    // A kinematic body counts like any other here, so it gets OnCollisionEnter
                    // against a collider without a body, a pair for which Unity sends none.
                    if (ra is null && rb is null || ReferenceEquals(ra, rb) || !Overlap(a, b)) continue;
                    now.Add((a, b));
                    if (!touching.Contains((a, b))) began.Add((a, b));
                }
            touching.Clear();
            touching.UnionWith(now);
            foreach ((BoxCollider a, BoxCollider b) in began)
            {
                if (a.isTrigger || b.isTrigger)
                {
                    Host.Send(Owner(a), "OnTriggerEnter", b);
                    Host.Send(Owner(b), "OnTriggerEnter", a);
                }
                else
                {
                    Vector3 va = Velocity(a), vb = Velocity(b);
                    Host.Send(Owner(a), "OnCollisionEnter", new Collision { gameObject = b.gameObject, impulse = -(Mass(a, b) * (va - vb)) });
                    Host.Send(Owner(b), "OnCollisionEnter", new Collision { gameObject = a.gameObject, impulse = -(Mass(b, a) * (vb - va)) });
                }
            }
        }

        internal static void Reset() { touching.Clear(); }

        static GameObject Owner(Collider c) { Rigidbody rb = c.attachedRigidbody; return rb is null ? c.gameObject : rb.gameObject; }
        static Vector3 Velocity(Collider c) { Rigidbody rb = c.attachedRigidbody; return rb is null ? Vector3.zero : rb.velocity; }
        static float Mass(Collider self, Collider other) { Rigidbody rb = self.attachedRigidbody ?? other.attachedRigidbody; return rb.mass; }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            a.Bounds(out Vector3 amin, out Vector3 amax);
            b.Bounds(out Vector3 bmin, out Vector3 bmax);
            return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
        }
    }
}
