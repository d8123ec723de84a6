// Stand-in for the game engine's physics and camera, kept plain: every collider is a sphere, rays
// find the nearest sphere, bodies move by their velocity, and overlaps that begin send
// OnTriggerEnter / OnCollisionEnter. Only what the scripts of src/ call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        internal float Radius => this is SphereCollider s ? s.radius : 0.5f;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        public void AddForce(Vector3 force) => velocity += force * 0.02f / mass;
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform => collider?.transform;
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
    }

    public static class Physics
    {
        internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity) =>
            Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            bool found = false;
            foreach (Collider c in Engine.Live<Collider>())
            {
                Vector3 oc = origin - c.transform.position;
                float r2 = c.Radius * c.Radius, b = Vector3.Dot(oc, d), disc = b * b - (oc.sqrMagnitude - r2);
                if (oc.sqrMagnitude <= r2 || disc < 0f) continue;
                float t = -b - (float)Math.Sqrt(disc);
                if (t < 0f || t > maxDistance || (found && t >= hitInfo.distance)) continue;
                hitInfo = new RaycastHit { collider = c, distance = t, point = origin + d * t };
                found = true;
            }
            return found;
        }

        internal static void Step()
        {
            // Bodies keep their velocity with no gravity or drag, whereas the engine's rigidbodies
            // fall under gravity by default.
            foreach (Rigidbody body in Engine.Live<Rigidbody>()) body.transform.position += body.velocity * Time.deltaTime;
            foreach (AI.NavMeshAgent agent in Engine.Live<AI.NavMeshAgent>()) agent.Move();
            List<Collider> all = Engine.Live<Collider>().ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (a.gameObject == b.gameObject || Vector3.Distance(a.transform.position, b.transform.position) >= a.Radius + b.Radius) continue;
                    now.Add((a, b));
                    if (!touching.Contains((a, b))) Touch(a, b);
                }
            touching.Clear();
            touching.UnionWith(now);
        }

        static void Touch(Collider a, Collider b)
        {
            // Trigger messages go out even when neither object has a Rigidbody; the engine sends
            // them only if at least one of the pair has one.
            if (a.isTrigger || b.isTrigger) { Send(a, "OnTriggerEnter", b); Send(b, "OnTriggerEnter", a); }
            else if (a.GetComponent<Rigidbody>() != null || b.GetComponent<Rigidbody>() != null)
            {
                Send(a, "OnCollisionEnter", new Collision { collider = b });
                Send(b, "OnCollisionEnter", new Collision { collider = a });
            }
        }

        static void Send(Collider to, string method, object argument)
        {
            foreach (MonoBehaviour m in to.gameObject.components.OfType<MonoBehaviour>().ToList()) m.Call(method, argument);
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        public static Camera main =>
            Engine.Live<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera");

        public Ray ViewportPointToRay(Vector3 position)
        {
            float h = (float)Math.Tan(fieldOfView * Math.PI / 360.0), aspect = (float)Screen.width / Screen.height;
            Vector3 direction = new Vector3((position.x * 2f - 1f) * h * aspect, (position.y * 2f - 1f) * h, 1f);
            return new Ray(transform.position, transform.rotation * direction);
        }

        public Ray ScreenPointToRay(Vector3 position) =>
            ViewportPointToRay(new Vector3(position.x / Screen.width, position.y / Screen.height, 0f));
    }
}
