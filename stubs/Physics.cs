// Stand-in for the Unity engine's physics, not a physics engine: every collider is a sphere around
// its transform's position; rigidbodies move by their velocity, with no gravity and no collisions;
// triggers send Enter, Stay and Exit from where things are.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// AddForce is applied to the velocity at once here. Unity moves the body during the next
    /// physics step instead.
    /// </summary>
    public enum ForceMode
    {
        Force,
        Acceleration,
        Impulse,
        VelocityChange
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        /// <summary>
        /// Stand-in only: the radius of the sphere.
        /// </summary>
        public float radius = 0.5f;

        internal bool live { get { return enabled && gameObject.activeInHierarchy; } }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public float angularDrag = 0.05f;

        /// <summary>
        /// Changes the velocity at once, over this frame's step.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (mode == ForceMode.Force)
                velocity += force / mass * Time.deltaTime;
            else if (mode == ForceMode.Acceleration)
                velocity += force * Time.deltaTime;
            else if (mode == ForceMode.Impulse)
                velocity += force / mass;
            else
                velocity += force;
        }

        /// <summary>
        /// This moves the transform at once. Unity's MovePosition moves the body to the position
        /// during the next physics step.
        /// </summary>
        public void MovePosition(Vector3 position) { transform.position = position; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static List<Collider> colliders
        {
            get { return GameObject.all.SelectMany(g => g.GetComponents<Collider>()).Where(c => c.live).ToList(); }
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo); }

        /// <summary>
        /// The nearest collider the ray enters; one that holds the origin is not seen.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            Vector3 d = direction.normalized;
            foreach (Collider c in colliders)
            {
                Vector3 oc = origin - c.transform.position;
                float b = Vector3.Dot(oc, d), inside = oc.sqrMagnitude - c.radius * c.radius;
                if (inside <= 0 || b * b < inside)
                    continue;
                float t = -b - MathF.Sqrt(b * b - inside);
                if (t >= 0 && t < hitInfo.distance)
                    hitInfo = new RaycastHit { point = origin + d * t, distance = t, collider = c };
            }
            return hitInfo.collider != null;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return colliders.Where(c => Vector3.Distance(c.transform.position, position) <= radius + c.radius).ToArray();
        }

        /// <summary>
        /// One step: bodies move, then the trigger messages go to both sides.
        /// </summary>
        internal static void Simulate(float step)
        {
            foreach (Rigidbody body in GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Rigidbody>()))
                body.transform.position += body.velocity * step;

            List<Collider> all = colliders;
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    // In this stub a pair counts whenever either side is a trigger, whether or not
                    // it has a Rigidbody. Unity sends trigger messages only when at least one of
                    // the two has a Rigidbody.
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject
                        && Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius)
                        now.Add((a, b));
                }
            }
            HashSet<(Collider, Collider)> before = touching;
            touching = now;
            foreach ((Collider a, Collider b) in now)
                Tell(a, b, before.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach ((Collider a, Collider b) in before.Where(p => !now.Contains(p) && p.Item1.live && p.Item2.live))
                Tell(a, b, "OnTriggerExit");
        }

        static void Tell(Collider a, Collider b, string message)
        {
            foreach (MonoBehaviour m in a.GetComponents<MonoBehaviour>())
                Host.Send(m, message, b);
            foreach (MonoBehaviour m in b.GetComponents<MonoBehaviour>())
                Host.Send(m, message, a);
        }

        internal static void Clear() { touching.Clear(); }
    }
}
