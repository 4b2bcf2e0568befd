// Stand-in for Unity's physics (Physics, Collider, BoxCollider, SphereCollider, CharacterController, Rigidbody, RaycastHit): triggers and raycasts over world-space bounds.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        // local center and half extents of the shape's box
        internal virtual void LocalBox(out Vector3 center, out Vector3 half) { center = Vector3.zero; half = Vector3.zero; }

        // axis-aligned world bounds of the shape's box, scaled and rotated with the transform
        internal virtual void WorldBounds(out Vector3 min, out Vector3 max)
        {
            LocalBox(out Vector3 c, out Vector3 h);
            min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            max = -min;
            for (int i = 0; i < 8; i++)
            {
                var p = transform.TransformPoint(c + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z));
                min = Vector3.Min(min, p);
                max = Vector3.Max(max, p);
            }
        }

        /// <summary>
        /// Unlike Unity, which tests the collider's real shape, this stub tests the world
        /// axis-aligned bounding box from WorldBounds, so a sphere or capsule is hit as a box; a
        /// ray starting inside that box is also reported as a hit at its origin with distance 0,
        /// where Unity reports no hit.
        /// </summary>
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            hitInfo = default;
            if (!enabled) return false;
            WorldBounds(out Vector3 min, out Vector3 max);
            float near = 0, far = distance;
            for (int a = 0; a < 3; a++)
            {
                float o = ray.origin[a], d = ray.direction[a];
                if (MathF.Abs(d) < 1e-8f)
                {
                    if (o < min[a] || o > max[a]) return false;
                    continue;
                }
                float t1 = (min[a] - o) / d, t2 = (max[a] - o) / d;
                if (t1 > t2) (t1, t2) = (t2, t1);
                near = MathF.Max(near, t1);
                far = MathF.Min(far, t2);
                if (near > far) return false;
            }
            hitInfo.point = ray.GetPoint(near);
            hitInfo.distance = near;
            return true;
        }

        internal static bool Overlap(Vector3 amin, Vector3 amax, Vector3 bmin, Vector3 bmax) =>
            amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override void LocalBox(out Vector3 c, out Vector3 half) { c = center; half = size * 0.5f; }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        internal override void WorldBounds(out Vector3 min, out Vector3 max)
        {
            Vector3 c = transform.TransformPoint(center), s = transform.lossyScale;
            float r = radius * MathF.Max(MathF.Abs(s.x), MathF.Max(MathF.Abs(s.y), MathF.Abs(s.z)));
            min = c - new Vector3(r, r, r);
            max = c + new Vector3(r, r, r);
        }
    }

    // a capsule standing along y
    public class CharacterController : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2f;

        internal override void LocalBox(out Vector3 c, out Vector3 half) { c = center; half = new Vector3(radius, MathF.Max(height * 0.5f, radius), radius); }

        /// <summary>
        /// Unlike Unity's CharacterController.Move, this stub just shifts the position: it does no
        /// collision or sliding and returns no CollisionFlags.
        /// </summary>
        public void Move(Vector3 motion) => transform.position = transform.position + motion;
    }

    /// <summary>
    /// An empty body in this stub: nothing is simulated, with no velocity, gravity or forces as
    /// Unity's Rigidbody has.
    /// </summary>
    public class Rigidbody : Component
    {
    }

    public static class Physics
    {
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
        {
            hitInfo = default;
            bool found = false;
            foreach (var c in EngineHost.Live<Collider>())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0 || !c.Raycast(ray, out RaycastHit h, distance)) continue;
                if (!found || h.distance < hitInfo.distance) hitInfo = h;
                found = true;
            }
            return found;
        }

        // once a frame: OnTriggerEnter/Stay/Exit between overlapping enabled colliders where one is a trigger
        internal static void Step()
        {
            // Unlike Unity, which needs a Rigidbody or CharacterController on one side, any
            // enabled pair with a trigger gets messages here, and overlap is judged on world
            // bounding boxes.
            var list = EngineHost.Live<Collider>().Where(c => c.enabled).ToList();
            var min = new Vector3[list.Count];
            var max = new Vector3[list.Count];
            for (int i = 0; i < list.Count; i++) list[i].WorldBounds(out min[i], out max[i]);
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < list.Count; i++)
                for (int j = i + 1; j < list.Count; j++)
                    if ((list[i].isTrigger || list[j].isTrigger) && Collider.Overlap(min[i], max[i], min[j], max[j]))
                        now.Add(touching.Contains((list[j], list[i])) ? (list[j], list[i]) : (list[i], list[j]));
            var before = new HashSet<(Collider, Collider)>(touching);
            touching.Clear();
            touching.UnionWith(now);
            foreach (var p in now) Send(p, before.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var (a, b) in before)
                // Unity sends no exit for a collider destroyed, disabled or deactivated
                if (!now.Contains((a, b)) && a != null && b != null && list.Contains(a) && list.Contains(b) && (a.isTrigger || b.isTrigger))
                    Send((a, b), "OnTriggerExit");
        }

        static void Send((Collider a, Collider b) p, string message)
        {
            p.a.gameObject.SendMessage(message, p.b, SendMessageOptions.DontRequireReceiver);
            p.b.gameObject.SendMessage(message, p.a, SendMessageOptions.DontRequireReceiver);
        }
    }
}
