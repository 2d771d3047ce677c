// A stand-in for the Unity engine: bodies, colliders, their trigger and collision messages, rays
// and the camera. The engine's solver is not rebuilt: bodies move by their velocity and the
// horizontal pull of gravity, with no contacts, walls or friction.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void Reset()
        {
            gravity = new Vector3(0, -9.81f, 0);
            touching.Clear();
        }

        internal static void Step(float dt)
        {
            foreach (var body in Object.FindObjectsOfType<Rigidbody>())
                body.Step(dt);
            var colliders = Object.FindObjectsOfType<Collider>().Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject || (a.attachedRigidbody == null && b.attachedRigidbody == null)) continue;
                    if (a.Overlaps(b)) now.Add((a, b));
                }
            foreach (var (a, b) in now)
            {
                bool trigger = a.isTrigger || b.isTrigger;
                bool entered = !touching.Contains((a, b));
                if (trigger)
                {
                    string message = entered ? "OnTriggerEnter" : "OnTriggerStay";
                    if (a) Engine.SendToObject(a.gameObject, message, b);
                    if (a && b) Engine.SendToObject(b.gameObject, message, a);
                }
                else if (entered)
                {
                    Vector3 point = a.ClosestPoint(b.Centre);
                    Engine.SendToObject(a.gameObject, "OnCollisionEnter", new Collision(b, a, point));
                    if (a && b) Engine.SendToObject(b.gameObject, "OnCollisionEnter", new Collision(a, b, point));
                }
            }
            foreach (var (a, b) in touching.Where(p => !now.Contains(p)).ToList())
                if ((a.isTrigger || b.isTrigger) && a && b && a.enabled && b.enabled && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
                {
                    Engine.SendToObject(a.gameObject, "OnTriggerExit", b);
                    if (a && b) Engine.SendToObject(b.gameObject, "OnTriggerExit", a);
                }
            touching = now;
        }

        public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray, out hit, Mathf.Infinity, ~0);
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask = ~0)
        {
            hit = null;
            foreach (var c in Object.FindObjectsOfType<Collider>())
            {
                if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                float d = c.RayDistance(ray);
                if (d >= 0 && d <= maxDistance && (hit == null || d < hit.distance))
                    hit = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) };
            }
            return hit != null;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public bool isKinematic;
        public bool useGravity = true;
        public Vector3 centerOfMass;
        Vector3 force;

        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }

        public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));
        public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force)
        {
            if (isKinematic) return;
            switch (mode)
            {
                case ForceMode.Force: force += f / mass; break;
                case ForceMode.Acceleration: force += f; break;
                case ForceMode.Impulse: velocity += f / mass; break;
                case ForceMode.VelocityChange: velocity += f; break;
            }
        }

        internal void Step(float dt)
        {
            if (isKinematic) { force = Vector3.zero; return; }
            velocity += force * dt;
            if (useGravity) velocity += new Vector3(Physics.gravity.x, 0, Physics.gravity.z) * dt;
            force = Vector3.zero;
            transform.position += velocity * dt;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;
        public Vector3 center;

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody>() is Rigidbody r) return r;
                return null;
            }
        }

        internal Vector3 Centre => transform.TransformPoint(center);
        internal virtual Vector3 HalfSize => Vector3.zero;
        internal virtual float Radius => 0;

        /// <summary>The world box that holds the collider, turned with its transform.</summary>
        internal (Vector3 min, Vector3 max) Bounds()
        {
            Vector3 h = HalfSize, s = transform.lossyScale;
            h = new Vector3(Math.Abs(h.x * s.x), Math.Abs(h.y * s.y), Math.Abs(h.z * s.z));
            Quaternion q = transform.rotation;
            Vector3 ax = q * new Vector3(h.x, 0, 0), ay = q * new Vector3(0, h.y, 0), az = q * new Vector3(0, 0, h.z);
            var e = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x), Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y),
                Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
            return (Centre - e, Centre + e);
        }

        internal Vector3 ClosestPoint(Vector3 p)
        {
            if (this is SphereCollider)
            {
                Vector3 d = p - Centre;
                return d.magnitude <= Radius ? p : Centre + d.normalized * Radius;
            }
            var (min, max) = Bounds();
            return new Vector3(Mathf.Clamp(p.x, min.x, max.x), Mathf.Clamp(p.y, min.y, max.y), Mathf.Clamp(p.z, min.z, max.z));
        }

        internal bool Overlaps(Collider o)
        {
            if (this is SphereCollider && o is SphereCollider) return Vector3.Distance(Centre, o.Centre) <= Radius + o.Radius;
            if (o is SphereCollider) return Vector3.Distance(ClosestPoint(o.Centre), o.Centre) <= o.Radius;
            if (this is SphereCollider) return o.Overlaps(this);
            var (a0, a1) = Bounds();
            var (b0, b1) = o.Bounds();
            return a0.x <= b1.x && b0.x <= a1.x && a0.y <= b1.y && b0.y <= a1.y && a0.z <= b1.z && b0.z <= a1.z;
        }

        /// <summary>Distance along the ray to the collider, or -1 where it misses.</summary>
        internal float RayDistance(Ray r)
        {
            if (this is SphereCollider)
            {
                Vector3 oc = r.origin - Centre;
                float b = Vector3.Dot(oc, r.direction), c = oc.sqrMagnitude - Radius * Radius, disc = b * b - c;
                if (disc < 0) return -1;
                float t = -b - (float)Math.Sqrt(disc);
                return t >= 0 ? t : (c <= 0 ? 0 : -1);
            }
            var (min, max) = Bounds();
            float near = 0, far = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float o = i == 0 ? r.origin.x : i == 1 ? r.origin.y : r.origin.z;
                float d = i == 0 ? r.direction.x : i == 1 ? r.direction.y : r.direction.z;
                float lo = i == 0 ? min.x : i == 1 ? min.y : min.z, hi = i == 0 ? max.x : i == 1 ? max.y : max.z;
                if (Math.Abs(d) < 1e-9f) { if (o < lo || o > hi) return -1; continue; }
                float t1 = (lo - o) / d, t2 = (hi - o) / d;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
                if (near > far) return -1;
            }
            return near;
        }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override float Radius
        {
            get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
        }
        internal override Vector3 HalfSize => new Vector3(radius, radius, radius);
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override Vector3 HalfSize => size / 2;
    }

    public class RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        internal Collision(Collider other, Collider self, Vector3 point)
        {
            collider = other;
            contacts = new[] { new ContactPoint { point = point } };
            Vector3 mine = self.attachedRigidbody?.velocity ?? Vector3.zero, theirs = other.attachedRigidbody?.velocity ?? Vector3.zero;
            relativeVelocity = theirs - mine;
        }
        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
        public Rigidbody rigidbody => collider.attachedRigidbody;
        public Vector3 relativeVelocity { get; }
        public ContactPoint[] contacts { get; }
    }

    public class Camera : Behaviour
    {
        /// <summary>The first active camera tagged MainCamera.</summary>
        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera"));

        /// <summary>A plain mapping: one screen pixel is one world unit across, from the screen's centre along forward.</summary>
        public Ray ScreenPointToRay(Vector3 p) => new Ray(Origin(p), transform.forward);
        public Vector3 ScreenToWorldPoint(Vector3 p) => Origin(p) + transform.forward * p.z;
        Vector3 Origin(Vector3 p) =>
            transform.position + transform.right * (p.x - Screen.width / 2f) + transform.up * (p.y - Screen.height / 2f);
    }
}
