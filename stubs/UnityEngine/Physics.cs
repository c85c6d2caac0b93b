// Stand-in for the engine's physics (UnityEngine), plain: every collider is a sphere at its object's
// position, bodies move under their velocity, forces and gravity, and a body that comes to touch a
// collider stops there and gives OnCollisionEnter to the scripts of both objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Each Step adds gravity and the force gathered since the last step to every active body's
    /// velocity. It then sweeps the body's sphere along its move and stops it at the first collider
    /// it would reach, zeroing its velocity. A body's touching set is first filled when that body
    /// is stepped. It keeps contacts that were already present from stopping motion away from them
    /// and from sending OnCollisionEnter again.
    /// </summary>
    public enum ForceMode { Force, VelocityChange }
    public enum RigidbodyConstraints { None, FreezeRotation }

    public class Collider : Component { public float radius = 0.5f; }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public bool useGravity = true;
        /// <summary>
        /// Constraints are stored but never read here, and no rotation is simulated, unlike Unity,
        /// where bodies also turn under physics.
        /// </summary>
        public RigidbodyConstraints constraints;
        internal Vector3 force;
        internal HashSet<Collider> touching;

        public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force)
        {
            if (mode == ForceMode.VelocityChange) velocity = velocity + f;
            else force = force + f;
        }
        public void AddRelativeForce(Vector3 f) { AddForce(transform.rotation * f); }
        public void AddRelativeForce(float x, float y, float z) { AddRelativeForce(new Vector3(x, y, z)); }
        // Pushes away from a point moved down by upwardsModifier, less with distance, none past radius.
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            float distance = Vector3.Distance(transform.position, explosionPosition);
            // With a radius of 0, a body at any positive distance gets nothing here, while Unity
            // then applies the full force whatever the distance.
            if (distance > explosionRadius) return;
            Vector3 away = (transform.position - (explosionPosition - Vector3.up * upwardsModifier)).normalized;
            AddForce(away * explosionForce * (1 - distance / explosionRadius));
        }
        public void MoveRotation(Quaternion rot) { transform.rotation = rot; }
    }

    public struct ContactPoint { public Vector3 point; }
    public class Collision
    {
        public GameObject gameObject;
        public Transform transform;
        public Collider collider;
        public ContactPoint[] contacts;
    }
    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        const double Skin = 1e-3;

        static Collider[] Colliders() { return Engine.Active().Select(g => g.GetComponent<Collider>()).Where(c => c).ToArray(); }
        static double Dot(Vector3 a, Vector3 b) { return (double)a.x * b.x + (double)a.y * b.y + (double)a.z * b.z; }
        static double Dot(Vector3 a, Vector3 b, Vector3 c) { return ((double)a.x - b.x) * c.x + ((double)a.y - b.y) * c.y + ((double)a.z - b.z) * c.z; }
        // Squared distance less the squared reach, in double so that a huge ground sphere stays exact.
        static double Gap(Vector3 a, Vector3 b, double reach)
        {
            double x = (double)a.x - b.x, y = (double)a.y - b.y, z = (double)a.z - b.z;
            return x * x + y * y + z * z - reach * reach;
        }
        // The first t in [0, 1] at which a point moving from p by d comes within reach of c, or -1.
        static double Sweep(Vector3 p, Vector3 d, Vector3 c, double reach)
        {
            double a = Dot(d, d), b = Dot(p, c, d), gap = Gap(p, c, reach);
            double disc = b * b - a * gap;
            if (a == 0 || disc < 0) return -1;
            double t = (-b - Math.Sqrt(disc)) / a;
            return t >= 0 && t <= 1 ? t : -1;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            return Cast(origin, direction.normalized, 1e9f, out hitInfo);
        }
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
        {
            return Cast(start, (end - start).normalized, Vector3.Distance(start, end), out hitInfo);
        }
        // The first sphere along the ray; one that holds the start is passed over.
        static bool Cast(Vector3 origin, Vector3 direction, float length, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            double best = 2;
            foreach (Collider c in Colliders())
            {
                if (Gap(origin, c.transform.position, c.radius) <= 0) continue;
                double t = Sweep(origin, direction * length, c.transform.position, c.radius);
                if (t >= 0 && t < best) { best = t; hitInfo.collider = c; }
            }
            if (hitInfo.collider == null) return false;
            hitInfo.distance = (float)(best * length);
            hitInfo.point = origin + direction * hitInfo.distance;
            return true;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return Colliders().Where(c => Gap(position, c.transform.position, radius + c.radius) <= 0).ToArray();
        }

        internal static void Step(float dt)
        {
            Collider[] colliders = Colliders();
            foreach (Rigidbody body in Engine.Active().Select(g => g.rigidbody).Where(b => b).ToArray())
            {
                if (body.useGravity) body.velocity = body.velocity + gravity * dt;
                body.velocity = body.velocity + body.force / body.mass * dt;
                body.force = Vector3.zero;
                Vector3 p = body.transform.position, d = body.velocity * dt;
                Collider own = body.GetComponent<Collider>();
                if (own == null) { body.transform.position = p + d; continue; }
                // Pairs that already touch when a body appears don't count.
                if (body.touching == null) body.touching = Touching(own, p, colliders);
                double first = 1;
                Collider hit = null;
                foreach (Collider c in colliders)
                {
                    if (c == own || !c) continue;
                    double reach = own.radius + c.radius + Skin, t;
                    if (Gap(p, c.transform.position, reach) <= 0)
                    {
                        // Already touching: it stops a body that moves further in.
                        if (!body.touching.Contains(c)) t = 0;
                        else if (Dot(p, c.transform.position, d) < 0) t = 0;
                        else continue;
                    }
                    else t = Sweep(p, d, c.transform.position, own.radius + c.radius);
                    if (t >= 0 && (hit == null || t < first)) { first = t; hit = c; }
                }
                body.transform.position = p + d * (float)first;
                if (hit != null) body.velocity = Vector3.zero;
                bool entered = hit != null && !body.touching.Contains(hit);
                body.touching = Touching(own, body.transform.position, colliders);
                if (!entered) continue;
                Vector3 at = body.transform.position;
                Vector3 point = at + (hit.transform.position - at).normalized * own.radius;
                Send(body.gameObject, hit, point);
                Send(hit.gameObject, own, point);
            }
        }

        static HashSet<Collider> Touching(Collider own, Vector3 p, Collider[] colliders)
        {
            return new HashSet<Collider>(colliders.Where(c => c != own && Gap(p, c.transform.position, own.radius + c.radius + 2 * Skin) <= 0));
        }

        static void Send(GameObject to, Collider other, Vector3 point)
        {
            Collision collision = new Collision { gameObject = other.gameObject, transform = other.transform, collider = other, contacts = new[] { new ContactPoint { point = point } } };
            foreach (Component c in to.components.ToArray())
                if (c is MonoBehaviour) Engine.Call(c, "OnCollisionEnter", collision);
        }
    }
}
