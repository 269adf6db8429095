// A stand-in for the Unity engine, not Unity's code: bodies and colliders as data, and the
// overlap queries computed from them. There is no physics simulation.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        /// <summary>
        /// Velocity changes only when code sets it; Unity's body also changes it by gravity, scaled
        /// by gravityScale, and by contacts.
        /// </summary>
        public Vector2 velocity { get; set; }
        public float gravityScale { get; set; } = 1f;
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }

        internal abstract float Distance(float dx, float dy);

        internal float Distance(Vector2 point) => Distance(point.x - transform.position.x - offset.x, point.y - transform.position.y - offset.y);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1f, 1f);

        internal override float Distance(float dx, float dy)
        {
            float outX = Math.Max(Math.Abs(dx) - size.x * Math.Abs(transform.localScale.x) / 2f, 0f);
            float outY = Math.Max(Math.Abs(dy) - size.y * Math.Abs(transform.localScale.y) / 2f, 0f);
            return MathF.Sqrt(outX * outX + outY * outY);
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;

        internal override float Distance(float dx, float dy) => Math.Max(MathF.Sqrt(dx * dx + dy * dy) - radius, 0f);
    }

    public class Collision2D
    {
        public Collision2D(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; }
    }

    public static class Physics2D
    {
        internal static readonly HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>
        /// The enabled colliders of active objects on the mask's layers that come within radius of point.
        /// </summary>
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
        {
            return Engine.objects.Where(o => o.activeSelf && (layerMask & (1 << o.layer)) != 0)
                .SelectMany(o => o.components.OfType<Collider2D>())
                .Where(c => c.enabled && c.Distance(point) <= radius).ToArray();
        }

        /// <summary>
        /// Only records the pair, which GetIgnoreCollision then reports; in Unity the two colliders
        /// also stop making contacts with each other.
        /// </summary>
        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2, bool ignore = true)
        {
            if (ignore)
                ignored.Add((collider1, collider2));
            else
                ignored.RemoveWhere(pair => pair == (collider1, collider2) || pair == (collider2, collider1));
        }

        public static bool GetIgnoreCollision(Collider2D collider1, Collider2D collider2)
        {
            return ignored.Contains((collider1, collider2)) || ignored.Contains((collider2, collider1));
        }
    }
}
