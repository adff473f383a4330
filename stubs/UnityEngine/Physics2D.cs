// Stand-in for the engine's 2D physics (Physics2D, Collider2D, CircleCollider2D, BoxCollider2D,
// Rigidbody2D, RaycastHit2D, Collision2D): a plain position-based step, not a physics engine. Each
// fixed step bodies fall under gravity and are pushed out of the solid colliders they overlap, then the
// overlaps give the trigger and collision enter/exit messages. Boxes stay axis-aligned.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyConstraints2D { None = 0, FreezeRotation = 4, FreezeAll = 7 }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;

        // The step's view of the collider: its body, the body that moves it (null when it stays put: static or
        // frozen), its world centre (rel from the body), half extents and id.
        [NonSerialized] internal Rigidbody2D body, mover;
        [NonSerialized] internal Vector2 center, rel, extent;
        [NonSerialized] internal float minY;
        [NonSerialized] internal readonly int id;
        [NonSerialized] internal readonly bool circle;

        protected Collider2D()
        {
            id = Physics2D.Add(this);
            circle = this is CircleCollider2D;
        }

        internal abstract Vector2 Extent(Vector3 scale);

        internal Vector2 Center { get { return ReferenceEquals(body, null) ? center : body.position + rel; } }
    }

    public sealed class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override Vector2 Extent(Vector3 s)
        {
            float r = radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
            return new Vector2(r, r);
        }
    }

    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        internal override Vector2 Extent(Vector3 s) { return new Vector2(size.x * Math.Abs(s.x), size.y * Math.Abs(s.y)) / 2f; }
    }

    public sealed class Rigidbody2D : Component
    {
        public float gravityScale = 1f;
        public float mass = 1f;
        public RigidbodyConstraints2D constraints;

        [NonSerialized] internal Vector2 position, start, force;

        public Rigidbody2D() { Physics2D.Add(this); }

        public Vector2 velocity { get; set; }

        public float rotation { get { return transform.eulerAngles.z; } }

        public void AddForce(Vector2 f) { force += f / mass; }

        public void MoveRotation(float angle) { transform.rotation = Quaternion.Euler(0f, 0f, angle); }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }

        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public sealed class Collision2D
    {
        internal Collision2D(Collider2D other) { collider = other; }

        public Collider2D collider { get; }

        /// <summary>The other object: its body's when it has one.</summary>
        public GameObject gameObject { get { return collider.body != null ? collider.body.gameObject : collider.gameObject; } }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0f, -9.81f);

        const float ContactOffset = 0.01f; // closer than this, two solid colliders touch
        const float MaxMove = 0.1f;        // the longest move of a body in one sub-step
        const int Iterations = 4;          // overlap passes a sub-step

        static readonly List<Collider2D> colliders = new List<Collider2D>();
        static readonly List<Rigidbody2D> bodies = new List<Rigidbody2D>();
        static readonly List<Collider2D> live = new List<Collider2D>();
        static readonly List<Rigidbody2D> moving = new List<Rigidbody2D>();
        static readonly List<(Collider2D a, Collider2D b)> pairs = new List<(Collider2D, Collider2D)>();
        static readonly Dictionary<long, Contact> contacts = new Dictionary<long, Contact>();
        static readonly List<Contact> started = new List<Contact>(), ended = new List<Contact>();
        static int nextId, stepCount;

        /// <summary>Two colliders that touched in the last step they were seen (key: both ids; its complement for a trigger pair).</summary>
        sealed class Contact
        {
            public long key;
            public Collider2D a, b;
            public bool trigger;
            public int step;
        }

        // Reached when the first collider or body is made: the step joins the frame loop once for the program.
        static Physics2D()
        {
            Engine.FixedStep += Step;
            Engine.ResetHooks += () => { colliders.Clear(); bodies.Clear(); contacts.Clear(); };
        }

        internal static int Add(Collider2D c) { colliders.Add(c); return nextId++; }

        internal static void Add(Rigidbody2D b) { bodies.Add(b); }

        /// <summary>Only a point query is stood in for: a zero direction hits the collider holding the origin.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            if (direction != Vector2.zero) throw new NotSupportedException("Physics2D.Raycast stands in for point queries (a zero direction) only");
            return new RaycastHit2D { collider = Query(origin, 0f, layerMask).FirstOrDefault() };
        }

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
        {
            return Query(point, radius, layerMask).ToArray();
        }

        /// <summary>Live colliders on the mask's layers that touch the circle, nearest centre first.</summary>
        static IEnumerable<Collider2D> Query(Vector2 p, float r, int layerMask)
        {
            return colliders.Where(c => !c.destroyed && c.enabled && (layerMask & 1 << c.gameObject.layer) != 0 && c.gameObject.activeInHierarchy)
                .Select(c => (c, at: (Vector2)c.transform.position))
                .Where(x => Overlap(x.at, x.c.Extent(x.c.transform.lossyScale), x.c.circle, p, new Vector2(r, r), true, out _) >= 0f)
                .OrderBy(x => (x.at - p).sqrMagnitude).Select(x => x.c);
        }

        static void Step()
        {
            float dt = Time.fixedDeltaTime;
            Gather();
            float fastest = 0f;
            foreach (Rigidbody2D b in moving)
            {
                b.velocity += (gravity * b.gravityScale + b.force) * dt;
                b.force = Vector2.zero;
                fastest = Math.Max(fastest, b.velocity.magnitude);
            }
            // A fast body moves in sub-steps, so it cannot pass through a thin wall. Each sub-step moves the bodies,
            // pushes the overlaps apart and takes the velocity from the move that is left.
            int steps = Mathf.Clamp(Mathf.CeilToInt(fastest * dt / MaxMove), 1, 8);
            float h = dt / steps;
            FindPairs(fastest * dt + ContactOffset, true);
            for (int s = 0; s < steps; s++)
            {
                foreach (Rigidbody2D b in moving)
                {
                    b.start = b.position;
                    b.position += b.velocity * h;
                }
                for (int i = 0; i < Iterations; i++)
                    foreach ((Collider2D a, Collider2D b) in pairs) Separate(a, b);
                // Pushing apart takes speed away but never adds any.
                foreach (Rigidbody2D b in moving)
                {
                    Vector2 v = (b.position - b.start) / h;
                    float speed = b.velocity.magnitude;
                    b.velocity = v.sqrMagnitude > speed * speed ? v.normalized * speed : v;
                }
            }
            foreach (Rigidbody2D b in moving)
            {
                Vector3 p = b.transform.position;
                if (p.x != b.position.x || p.y != b.position.y) b.transform.position = new Vector3(b.position.x, b.position.y, p.z);
            }
            SendContacts();
        }

        /// <summary>Takes the colliders that play in this step (enabled, on active objects) and their bodies' places.</summary>
        static void Gather()
        {
            colliders.RemoveAll(c => c.destroyed);
            bodies.RemoveAll(b => b.destroyed);
            live.Clear();
            moving.Clear();
            foreach (Rigidbody2D b in bodies)
            {
                if (!b.gameObject.activeInHierarchy) continue;
                b.position = b.transform.position;
                if (b.constraints != RigidbodyConstraints2D.FreezeAll) moving.Add(b);
                else b.velocity = b.force = Vector2.zero;
            }
            foreach (Collider2D c in colliders)
            {
                if (!c.enabled || !c.gameObject.activeInHierarchy) continue;
                Transform t = c.transform;
                c.body = c.GetComponentInParent<Rigidbody2D>();
                c.mover = c.body != null && c.body.constraints != RigidbodyConstraints2D.FreezeAll ? c.body : null;
                c.center = t.position;
                c.rel = c.body != null ? c.center - c.body.position : Vector2.zero;
                c.extent = c.Extent(t.lossyScale);
                live.Add(c);
            }
        }

        /// <summary>Pairs of live colliders on two different bodies (one may be static) whose boxes come within margin,
        /// sorted along y; solid: only non-trigger pairs that something can move.</summary>
        static void FindPairs(float margin, bool solid)
        {
            pairs.Clear();
            foreach (Collider2D c in live) c.minY = c.Center.y - c.extent.y;
            live.Sort((p, q) => p.minY.CompareTo(q.minY));
            for (int i = 0; i < live.Count; i++)
            {
                Collider2D a = live[i];
                if (solid && a.isTrigger) continue;
                Vector2 ca = a.Center;
                float maxY = ca.y + a.extent.y + margin;
                for (int j = i + 1; j < live.Count && live[j].minY <= maxY; j++)
                {
                    Collider2D b = live[j];
                    if (ReferenceEquals(a.body, b.body) || solid && (b.isTrigger || ReferenceEquals(a.mover, b.mover))) continue;
                    if (Math.Abs(b.Center.x - ca.x) <= a.extent.x + b.extent.x + margin) pairs.Add((a, b));
                }
            }
        }

        static float Overlap(Collider2D a, Collider2D b, out Vector2 n)
        {
            return Overlap(a.Center, a.extent, a.circle, b.Center, b.extent, b.circle, out n);
        }

        /// <summary>How deep two shapes overlap (below zero: the gap between them), and the normal from a to b.</summary>
        static float Overlap(Vector2 ca, Vector2 ea, bool circleA, Vector2 cb, Vector2 eb, bool circleB, out Vector2 n)
        {
            Vector2 d = cb - ca;
            if (circleA && circleB)
            {
                float dist = d.magnitude;
                n = dist > 1e-6f ? d / dist : Vector2.up;
                return ea.x + eb.x - dist;
            }
            if (circleA)
            {
                float depth = Overlap(cb, eb, false, ca, ea, true, out n);
                n = -n;
                return depth;
            }
            float ox = ea.x - Math.Abs(d.x), oy = ea.y - Math.Abs(d.y);
            if (circleB)
            {
                Vector2 outside = d - new Vector2(Mathf.Clamp(d.x, -ea.x, ea.x), Mathf.Clamp(d.y, -ea.y, ea.y));
                float dist = outside.magnitude;
                if (dist > 1e-6f)
                {
                    n = outside / dist;
                    return eb.x - dist;
                }
                // The circle's centre is inside the box: out through the nearest side.
                n = ox < oy ? new Vector2(Mathf.Sign(d.x), 0f) : new Vector2(0f, Mathf.Sign(d.y));
                return eb.x + Math.Min(ox, oy);
            }
            ox += eb.x;
            oy += eb.y;
            n = ox < oy ? new Vector2(Mathf.Sign(d.x), 0f) : new Vector2(0f, Mathf.Sign(d.y));
            return Math.Min(ox, oy);
        }

        /// <summary>Pushes two overlapping solid colliders apart, half each when both move.</summary>
        static void Separate(Collider2D a, Collider2D b)
        {
            float depth = Overlap(a, b, out Vector2 n);
            if (depth <= 0f) return;
            Rigidbody2D ma = a.mover, mb = b.mover;
            float wa = ma is null ? 0f : mb is null ? 1f : 0.5f;
            if (!(ma is null)) ma.position -= n * (depth * wa);
            if (!(mb is null)) mb.position += n * (depth * (1f - wa));
        }

        /// <summary>Sends exit messages for the pairs that no longer touch, then enter messages for the new ones.</summary>
        static void SendContacts()
        {
            FindPairs(ContactOffset, false);
            stepCount++;
            started.Clear();
            ended.Clear();
            foreach ((Collider2D a, Collider2D b) in pairs)
            {
                bool trigger = a.isTrigger || b.isTrigger;
                if (Overlap(a, b, out _) < (trigger ? 0f : -ContactOffset)) continue;
                long key = (long)Math.Min(a.id, b.id) << 32 | (long)Math.Max(a.id, b.id);
                if (trigger) key = ~key;
                if (!contacts.TryGetValue(key, out Contact c))
                {
                    contacts[key] = c = new Contact { key = key, a = a, b = b, trigger = trigger };
                    started.Add(c);
                }
                c.step = stepCount;
            }
            foreach (Contact c in contacts.Values) if (c.step != stepCount) ended.Add(c);
            foreach (Contact c in ended)
            {
                contacts.Remove(c.key);
                Send(c, c.trigger ? "OnTriggerExit2D" : "OnCollisionExit2D");
            }
            foreach (Contact c in started) Send(c, c.trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D");
        }

        /// <summary>The message goes to both colliders' objects, and to their bodies' objects when those differ.</summary>
        static void Send(Contact c, string message)
        {
            foreach ((Collider2D self, Collider2D other) in new[] { (c.a, c.b), (c.b, c.a) })
            {
                object arg = c.trigger ? other : (object)new Collision2D(other);
                Engine.SendMessage(self.gameObject, message, arg);
                if (self.body != null && self.body.gameObject != self.gameObject) Engine.SendMessage(self.body.gameObject, message, arg);
            }
        }
    }
}
