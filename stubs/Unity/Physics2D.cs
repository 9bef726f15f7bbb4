// Stand-in for Unity's 2D physics: Rigidbody2D, BoxCollider2D, Collider2D, Collision2D, Physics2D
// and RaycastHit2D. Plain physics only: simulated bodies fall under gravity and move by their
// velocity; axis-aligned boxes sized by size times the object's world scale; OnTriggerEnter2D once
// on entering when either box is a trigger, else OnCollisionStay2D every step while they touch;
// no collision response. Raycast returns the nearest box its ray crosses.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public bool simulated = true;
        public Vector2 velocity;

        /// <summary>Mass 1: the force times the fixed step is added to the velocity.</summary>
        public void AddForce(Vector2 force) { velocity = new Vector2(velocity.x + force.x * Engine.Step, velocity.y + force.y * Engine.Step); }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 size = new Vector2(1, 1);

        /// <summary>
        /// The box is centred on the world position with no offset or rotation, where Unity's
        /// BoxCollider2D also applies its offset and the object's rotation.
        /// </summary>
        internal bool Box(out float minX, out float minY, out float maxX, out float maxY)
        {
            var p = transform.position;
            var s = transform.lossyScale;
            float w = Math.Abs(size.x * s.x) / 2, h = Math.Abs(size.y * s.y) / 2;
            minX = p.x - w; maxX = p.x + w; minY = p.y - h; maxY = p.y + h;
            return enabled && !destroyed && gameObject.activeInHierarchy;
        }
    }

    public class BoxCollider2D : Collider2D { }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        /// <summary>
        /// A float for the y axis only, where Unity's Physics2D.gravity is a Vector2; bodies here
        /// have no gravityScale.
        /// </summary>
        public static float gravity = -9.81f;
        internal static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        static Collider2D[] Colliders()
        {
            return Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider2D>()).ToArray();
        }

        internal static void Simulate(float step)
        {
            foreach (var body in Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null && b.simulated).ToArray())
            {
                body.velocity = new Vector2(body.velocity.x, body.velocity.y + gravity * step);
                body.transform.position = body.transform.position + (Vector3)(body.velocity * step);
            }
            var all = Colliders();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    var ra = a.GetComponent<Rigidbody2D>();
                    var rb = b.GetComponent<Rigidbody2D>();
                    if (!(ra != null && ra.simulated) && !(rb != null && rb.simulated)) continue;
                    if (!a.Box(out var ax0, out var ay0, out var ax1, out var ay1) || !b.Box(out var bx0, out var by0, out var bx1, out var by1)) continue;
                    if (ax1 < bx0 || bx1 < ax0 || ay1 < by0 || by1 < ay0) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        now.Add((a, b));
                        if (touching.Contains((a, b))) continue;
                        Engine.SendMessage(a.gameObject, "OnTriggerEnter2D", b);
                        Engine.SendMessage(b.gameObject, "OnTriggerEnter2D", a);
                    }
                    else
                    {
                        Engine.SendMessage(a.gameObject, "OnCollisionStay2D", new Collision2D { gameObject = b.gameObject });
                        Engine.SendMessage(b.gameObject, "OnCollisionStay2D", new Collision2D { gameObject = a.gameObject });
                    }
                }
            touching.Clear();
            touching.UnionWith(now);
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            var hit = new RaycastHit2D();
            float best = float.MaxValue;
            foreach (var c in Colliders())
            {
                if (!c.Box(out var x0, out var y0, out var x1, out var y1)) continue;
                float near = 0, far = float.MaxValue;
                if (!Slab(origin.x, direction.x, x0, x1, ref near, ref far) || !Slab(origin.y, direction.y, y0, y1, ref near, ref far)) continue;
                if (near < best) { best = near; hit.collider = c; }
            }
            return hit;
        }

        static bool Slab(float o, float d, float min, float max, ref float near, ref float far)
        {
            if (d == 0) return o >= min && o <= max;
            float t0 = (min - o) / d, t1 = (max - o) / d;
            near = Math.Max(near, Math.Min(t0, t1));
            far = Math.Min(far, Math.Max(t0, t1));
            return near <= far;
        }
    }
}
