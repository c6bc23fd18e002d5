// Stand-in for part of Unity's engine: 2D rigidbodies and colliders (no physics engine; the host declares contacts).
using System;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints2D
    {
        FreezePositionX = 1,
        FreezePositionY = 2,
        FreezeRotation = 4
    }

    // Mass 1, no gravity: each frame the velocity moves the position, except on frozen axes.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public RigidbodyConstraints2D constraints;

        public void AddForce(Vector2 force) { velocity += force * Time.deltaTime; }

        internal void Step()
        {
            Vector3 p = transform.position;
            if ((constraints & RigidbodyConstraints2D.FreezePositionX) == 0) p.x += velocity.x * Time.deltaTime;
            if ((constraints & RigidbodyConstraints2D.FreezePositionY) == 0) p.y += velocity.y * Time.deltaTime;
            transform.position = p;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        public bool IsTouching(Collider2D other) { return Engine.IsTouching(this, other); }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class PolygonCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
        public Collision2D(Collider2D other) { collider = other; }

        public Collider2D collider { get; private set; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }
}
