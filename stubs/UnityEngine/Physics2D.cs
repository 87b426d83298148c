// Stand-in for Unity's 2D physics (Rigidbody2D, colliders, contact messages), written from the game's calls.
using System;
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;

        /// <summary>
        /// Adds force times deltaTime straight to velocity and ignores mass, whereas Unity's
        /// default force mode divides the force by the body's mass.
        /// </summary>
        public void AddForce(Vector2 force)
        {
            velocity += force * Time.deltaTime;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        internal virtual Vector2 LocalSize
        {
            get { return new Vector2(1f, 1f); }
        }

        /// <summary>
        /// Tests box overlap at the moment of the call, not the contacts Unity found in its last
        /// physics step; circles count as squares here.
        /// </summary>
        public bool IsTouching(Collider2D collider)
        {
            return PhysicsWorld.Live(this) && PhysicsWorld.Live(collider)
                && PhysicsWorld.Overlap(PhysicsWorld.BoxOf(this), PhysicsWorld.BoxOf(collider));
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        internal override Vector2 LocalSize
        {
            get { return size; }
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override Vector2 LocalSize
        {
            get { return new Vector2(radius * 2f, radius * 2f); }
        }
    }

    /// <summary>
    /// Keeps the inherited 1x1 box whatever its points, unlike Unity, which collides with the
    /// polygon's own shape.
    /// </summary>
    public class PolygonCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
        internal Collision2D(Collider2D collider, Rigidbody2D rigidbody)
        {
            gameObject = rigidbody != null ? rigidbody.gameObject : collider.gameObject;
        }

        public GameObject gameObject { get; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }
    }

    internal static class PhysicsWorld
    {
        // A body pushed out of a solid collider is left this deep in it, so resting counts as touching.
        const float Skin = 0.01f;
        const float Gravity = -9.81f;

        internal struct Box
        {
            public float X0, Y0, X1, Y1;
        }

        class Contact
        {
            public Collider2D A, B;
            public Rigidbody2D BodyA, BodyB;
            public bool Trigger;
        }

        static List<Contact> contacts = new List<Contact>();

        internal static void Reset()
        {
            contacts = new List<Contact>();
        }

        internal static bool Live(Collider2D c)
        {
            return c != null && c.enabled && Alive(c.gameObject);
        }

        static bool Alive(GameObject go)
        {
            return go != null && go.activeInHierarchy;
        }

        internal static Box BoxOf(Collider2D c)
        {
            Vector3 p = c.transform.position;
            Vector3 s = c.transform.lossyScale;
            Vector2 size = c.LocalSize;
            float hx = size.x * Math.Abs(s.x) / 2f;
            float hy = size.y * Math.Abs(s.y) / 2f;
            return new Box { X0 = p.x - hx, Y0 = p.y - hy, X1 = p.x + hx, Y1 = p.y + hy };
        }

        static float OverlapX(Box a, Box b)
        {
            return Math.Min(a.X1, b.X1) - Math.Max(a.X0, b.X0);
        }

        static float OverlapY(Box a, Box b)
        {
            return Math.Min(a.Y1, b.Y1) - Math.Max(a.Y0, b.Y0);
        }

        internal static bool Overlap(Box a, Box b)
        {
            return OverlapX(a, b) > 0f && OverlapY(a, b) > 0f;
        }

        /// <summary>
        /// Gravity is fixed at -9.81 times gravityScale rather than a settable world gravity.
        /// Bodies are pushed out only of colliders with no body, never out of each other as Unity's
        /// dynamic bodies are.
        /// </summary>
        internal static void Step(float dt)
        {
            List<Collider2D> cols = new List<Collider2D>();
            List<Rigidbody2D> owners = new List<Rigidbody2D>();
            List<Rigidbody2D> bodies = new List<Rigidbody2D>();
            foreach (GameObject go in Host.AllObjects())
            {
                if (!Alive(go))
                {
                    continue;
                }
                bodies.AddRange(go.GetComponents<Rigidbody2D>());
                foreach (Collider2D c in go.GetComponents<Collider2D>())
                {
                    if (c.enabled)
                    {
                        cols.Add(c);
                        owners.Add(c.GetComponentInParent<Rigidbody2D>());
                    }
                }
            }
            foreach (Rigidbody2D rb in bodies)
            {
                rb.velocity = new Vector2(rb.velocity.x, rb.velocity.y + Gravity * rb.gravityScale * dt);
                Vector3 p = rb.transform.position;
                rb.transform.position = new Vector3(p.x + rb.velocity.x * dt, p.y + rb.velocity.y * dt, p.z);
            }
            List<Box> walls = new List<Box>();
            for (int i = 0; i < cols.Count; i++)
            {
                if (owners[i] == null && !cols[i].isTrigger)
                {
                    walls.Add(BoxOf(cols[i]));
                }
            }
            foreach (Rigidbody2D rb in bodies)
            {
                for (int pass = 0; pass < 8 && PushOut(rb, cols, owners, walls); pass++)
                {
                }
            }
            Contacts(cols, owners);
        }

        // Pushes the body out of the static collider it overlaps most, along the shallower axis.
        static bool PushOut(Rigidbody2D rb, List<Collider2D> cols, List<Rigidbody2D> owners, List<Box> walls)
        {
            float best = 0f;
            Box mine = default(Box);
            Box wall = default(Box);
            for (int i = 0; i < cols.Count; i++)
            {
                if (!ReferenceEquals(owners[i], rb) || cols[i].isTrigger)
                {
                    continue;
                }
                Box m = BoxOf(cols[i]);
                foreach (Box w in walls)
                {
                    float ox = OverlapX(m, w);
                    float oy = OverlapY(m, w);
                    if (Math.Min(ox, oy) > Skin + 0.0001f && ox * oy > best)
                    {
                        best = ox * oy;
                        mine = m;
                        wall = w;
                    }
                }
            }
            if (best == 0f)
            {
                return false;
            }
            float dx = OverlapX(mine, wall) - Skin;
            float dy = OverlapY(mine, wall) - Skin;
            Vector3 p = rb.transform.position;
            Vector2 v = rb.velocity;
            if (dx < dy)
            {
                bool left = mine.X0 + mine.X1 < wall.X0 + wall.X1;
                p.x += left ? -dx : dx;
                v.x = left ? Math.Min(v.x, 0f) : Math.Max(v.x, 0f);
            }
            else
            {
                bool below = mine.Y0 + mine.Y1 < wall.Y0 + wall.Y1;
                p.y += below ? -dy : dy;
                v.y = below ? Math.Min(v.y, 0f) : Math.Max(v.y, 0f);
            }
            rb.transform.position = p;
            rb.velocity = v;
            return true;
        }

        static void Contacts(List<Collider2D> cols, List<Rigidbody2D> owners)
        {
            List<Box> boxes = new List<Box>();
            foreach (Collider2D c in cols)
            {
                boxes.Add(BoxOf(c));
            }
            List<Contact> before = contacts;
            List<Contact> now = new List<Contact>();
            HashSet<Contact> kept = new HashSet<Contact>();
            for (int i = 0; i < cols.Count; i++)
            {
                for (int j = i + 1; j < cols.Count; j++)
                {
                    if (owners[i] == null && owners[j] == null || ReferenceEquals(owners[i], owners[j])
                        || !Overlap(boxes[i], boxes[j]))
                    {
                        continue;
                    }
                    Contact c = before.Find(k => ReferenceEquals(k.A, cols[i]) && ReferenceEquals(k.B, cols[j])
                        || ReferenceEquals(k.A, cols[j]) && ReferenceEquals(k.B, cols[i]));
                    if (c != null)
                    {
                        kept.Add(c);
                    }
                    else
                    {
                        c = new Contact { A = cols[i], B = cols[j], BodyA = owners[i], BodyB = owners[j],
                            Trigger = cols[i].isTrigger || cols[j].isTrigger };
                    }
                    now.Add(c);
                }
            }
            contacts = now;
            foreach (Contact c in now)
            {
                Send(c, kept.Contains(c) ? "Stay" : "Enter");
            }
            foreach (Contact c in before)
            {
                if (!kept.Contains(c))
                {
                    Send(c, "Exit");
                }
            }
        }

        static void Send(Contact c, string phase)
        {
            string method = (c.Trigger ? "OnTrigger" : "OnCollision") + phase + "2D";
            SendTo(c.A, c.BodyA, c.Trigger ? (object)c.B : new Collision2D(c.B, c.BodyB), method);
            SendTo(c.B, c.BodyB, c.Trigger ? (object)c.A : new Collision2D(c.A, c.BodyA), method);
        }

        // Exit also reaches a side switched off while touching; a destroyed object gets nothing.
        static void SendTo(Collider2D self, Rigidbody2D body, object arg, string method)
        {
            GameObject go = self.gameObject;
            bool exit = method.EndsWith("Exit2D");
            if (exit ? go != null : Alive(go))
            {
                go.SendMessageAll(method, arg, true);
            }
            if (body != null && !ReferenceEquals(body.gameObject, go) && (exit ? body.gameObject != null : Alive(body.gameObject)))
            {
                body.gameObject.SendMessageAll(method, arg, true);
            }
        }
    }
}
