// Stand-in for the Unity engine: 2D bodies and trigger colliders, stepped by the player loop.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyType2D
    {
        Dynamic,
        Kinematic,
        Static
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public RigidbodyType2D bodyType = RigidbodyType2D.Dynamic;
    }

    public class Collider2D : Component
    {
        public Vector2 offset;

        internal Vector2 Centre
        {
            // Centre and HalfSize use only localScale and ignore rotation and parent scale here,
            // unlike Unity, which turns and scales a collider with its whole world transform.
            get { return new Vector2(transform.position.x + offset.x * transform.localScale.x, transform.position.y + offset.y * transform.localScale.y); }
        }

        /// <summary>
        /// Half the size of the box around the collider, in world units.
        /// </summary>
        internal virtual Vector2 HalfSize
        {
            get { return Vector2.zero; }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override Vector2 HalfSize
        {
            get { return new Vector2(Math.Abs(size.x * transform.localScale.x) / 2, Math.Abs(size.y * transform.localScale.y) / 2); }
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal float WorldRadius
        {
            get { return radius * Math.Max(Math.Abs(transform.localScale.x), Math.Abs(transform.localScale.y)); }
        }

        internal override Vector2 HalfSize
        {
            get { return new Vector2(WorldRadius, WorldRadius); }
        }
    }

    internal static class Physics2D
    {
        const float Gravity = 9.81f;
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Clear()
        {
            touching.Clear();
        }

        /// <summary>
        /// Moves the bodies, then sends the trigger messages of the pairs that began or stopped
        /// overlapping.
        /// </summary>
        internal static void Step(float dt)
        {
            List<Collider2D> colliders = new List<Collider2D>();
            List<bool> hasBody = new List<bool>();
            foreach (GameObject obj in PlayerLoop.objects.ToArray())
            {
                if (obj.isDestroyed || !obj.activeInHierarchy)
                {
                    continue;
                }
                Rigidbody2D body = obj.GetComponent<Rigidbody2D>();
                if (body != null && body.bodyType != RigidbodyType2D.Static)
                {
                    if (body.bodyType == RigidbodyType2D.Dynamic)
                    {
                        body.velocity.y -= Gravity * dt;
                    }
                    obj.transform.position = obj.transform.position + (Vector3)(body.velocity * dt);
                }
                foreach (Component component in obj.components)
                {
                    if (component is Collider2D collider)
                    {
                        colliders.Add(collider);
                        hasBody.Add(body != null);
                    }
                }
            }

            Vector2[] centres = colliders.Select(collider => collider.Centre).ToArray();
            Vector2[] halves = colliders.Select(collider => collider.HalfSize).ToArray();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    bool near = Math.Abs(centres[i].x - centres[j].x) < halves[i].x + halves[j].x
                        && Math.Abs(centres[i].y - centres[j].y) < halves[i].y + halves[j].y;
                    if (near && (hasBody[i] || hasBody[j]) && Overlap(colliders[i], colliders[j]))
                    {
                        now.Add((colliders[i], colliders[j]));
                    }
                }
            }
            foreach ((Collider2D a, Collider2D b) in now)
            {
                if (!touching.Contains((a, b)) && !touching.Contains((b, a)))
                {
                    // Every overlap is sent as a trigger here, and bodies are never pushed apart,
                    // unlike Unity, which sends trigger messages only when one of the colliders is
                    // a trigger.
                    Send("OnTriggerEnter2D", a, b);
                    Send("OnTriggerEnter2D", b, a);
                }
            }
            foreach ((Collider2D a, Collider2D b) in touching)
            {
                if (!now.Contains((a, b)) && !now.Contains((b, a)))
                {
                    Send("OnTriggerExit2D", a, b);
                    Send("OnTriggerExit2D", b, a);
                }
            }
            touching = now;
        }

        static void Send(string message, Collider2D to, Collider2D other)
        {
            if (to.isDestroyed || !to.gameObject.activeInHierarchy)
            {
                return;
            }
            foreach (Component component in to.gameObject.components.ToArray())
            {
                if (component is MonoBehaviour script && script.isAwake)
                {
                    script.Send(message, other);
                }
            }
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            Vector2 d = a.Centre - b.Centre;
            if (a is CircleCollider2D ca && b is CircleCollider2D cb)
            {
                float r = ca.WorldRadius + cb.WorldRadius;
                return d.x * d.x + d.y * d.y < r * r;
            }
            if (a is CircleCollider2D || b is CircleCollider2D)
            {
                CircleCollider2D circle = a as CircleCollider2D ?? (CircleCollider2D)b;
                Collider2D box = circle == a ? b : a;
                Vector2 half = box.HalfSize;
                Vector2 centre = circle.Centre;
                float nearX = Math.Clamp(centre.x, box.Centre.x - half.x, box.Centre.x + half.x);
                float nearY = Math.Clamp(centre.y, box.Centre.y - half.y, box.Centre.y + half.y);
                float dx = centre.x - nearX;
                float dy = centre.y - nearY;
                return dx * dx + dy * dy < circle.WorldRadius * circle.WorldRadius;
            }
            Vector2 ha = a.HalfSize;
            Vector2 hb = b.HalfSize;
            return Math.Abs(d.x) < ha.x + hb.x && Math.Abs(d.y) < ha.y + hb.y;
        }
    }
}
