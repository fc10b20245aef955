// Stand-in for the game engine (UnityEngine): 2D bodies and colliders. Bodies move by their
// velocity each frame; colliders are boxes that answer point raycasts and send trigger messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public RigidbodyType2D bodyType;
        /// <summary>
        /// Step never reads gravityScale and moves bodies by velocity alone, whereas Unity pulls
        /// Dynamic bodies down by gravity times this scale.
        /// </summary>
        public float gravityScale = 1f;

        /// <summary>A force adds to velocity; rotation is not simulated, so torque does nothing.</summary>
        public void AddForce(Vector2 force) { velocity += force; }

        public void AddTorque(float torque) { }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        internal virtual Vector2 Size { get { return new Vector2(1, 1); } }

        internal bool Contains(Vector2 point, Vector2 margin)
        {
            Vector3 center = transform.position + (Vector3)offset;
            Vector3 scale = transform.lossyScale;
            float halfX = Math.Abs(Size.x * scale.x) / 2 + margin.x;
            float halfY = Math.Abs(Size.y * scale.y) / 2 + margin.y;
            return Math.Abs(point.x - center.x) <= halfX && Math.Abs(point.y - center.y) <= halfY;
        }

        internal bool Overlaps(Collider2D other)
        {
            Vector3 scale = other.transform.lossyScale;
            return Contains(other.transform.position + (Vector3)other.offset, new Vector2(Math.Abs(other.Size.x * scale.x) / 2, Math.Abs(other.Size.y * scale.y) / 2));
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override Vector2 Size { get { return size; } }
    }

    /// <summary>Taken as its object's 1 x 1 box.</summary>
    public class PolygonCollider2D : Collider2D { }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public static class Physics2D
    {
        private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        private static Collider2D[] Colliders() { return Engine.Live().SelectMany(g => g.GetComponents<Collider2D>()).Where(c => c.enabled).ToArray(); }

        /// <summary>The hit under the point, the nearest to the camera where several are.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            return RaycastAll(origin, direction).FirstOrDefault();
        }

        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction)
        {
            // The direction is ignored: hits are the colliders holding the origin, lowest z first.
            // Unity instead casts along the direction and sorts hits by distance.
            return Colliders().Where(c => c.Contains(origin, Vector2.zero)).OrderBy(c => c.transform.position.z)
                .Select(c => new RaycastHit2D { collider = c }).ToArray();
        }

        internal static void Reset() { touching.Clear(); }

        /// <summary>Moves the bodies, then sends trigger enter and exit messages to both objects.</summary>
        internal static void Step()
        {
            foreach (Rigidbody2D body in Engine.Live().SelectMany(g => g.GetComponents<Rigidbody2D>()).ToArray())
                if (body.bodyType != RigidbodyType2D.Static) body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
            Collider2D[] colliders = Colliders();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // Unity sends trigger messages only when one collider of the pair has a
                    // Rigidbody2D. Here any trigger pair on two different objects qualifies.
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.Overlaps(b)) now.Add((a, b));
                }
            foreach (var pair in now.Where(p => !touching.Contains(p)).ToArray()) Send(pair, "OnTriggerEnter2D");
            foreach (var pair in touching.Where(p => !now.Contains(p)).ToArray())
                if (!pair.Item1.destroyed && !pair.Item2.destroyed) Send(pair, "OnTriggerExit2D");
            touching = now;
        }

        private static void Send((Collider2D, Collider2D) pair, string message)
        {
            pair.Item1.gameObject.SendMessage(message, pair.Item2, SendMessageOptions.DontRequireReceiver);
            pair.Item2.gameObject.SendMessage(message, pair.Item1, SendMessageOptions.DontRequireReceiver);
        }
    }
}
