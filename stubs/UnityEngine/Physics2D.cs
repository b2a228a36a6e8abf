// Stand-in for the engine's 2D physics (UnityEngine): a Rigidbody2D keeps its velocity and angular
// velocity, forces and torques change them, and each fixed step moves and turns its transform
// within its constraints. No gravity, collisions or joints: joints, colliders and materials only
// hold the values set on them; the host delivers trigger contacts.
using System;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezePosition = 3, FreezeRotation = 4, FreezeAll = 7 }

    public class PhysicsMaterial2D : Object { }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public RigidbodyConstraints2D constraints;
        public float mass = 1;
        public float angularDrag = 0.05f;
        public float gravityScale = 1;
        public PhysicsMaterial2D sharedMaterial;

        public void AddForce(Vector2 force) => velocity += force / mass * Time.fixedDeltaTime;
        public void AddTorque(float torque) => angularVelocity += torque / mass * Time.fixedDeltaTime;

        internal void Step(float dt)
        {
            if ((constraints & RigidbodyConstraints2D.FreezePositionX) != 0) velocity.x = 0;
            if ((constraints & RigidbodyConstraints2D.FreezePositionY) != 0) velocity.y = 0;
            if ((constraints & RigidbodyConstraints2D.FreezeRotation) != 0) angularVelocity = 0;
            angularVelocity /= 1 + angularDrag * dt;
            transform.position += (Vector3)(velocity * dt);
            Vector3 euler = transform.eulerAngles;
            euler.z += angularVelocity * dt;
            transform.eulerAngles = euler;
        }
    }

    public class Collider2D : Behaviour
    {
        public PhysicsMaterial2D sharedMaterial;
    }

    public class BoxCollider2D : Collider2D { }
    public class CircleCollider2D : Collider2D { }
    public class CapsuleCollider2D : Collider2D { }

    public struct JointAngleLimits2D
    {
        public float min, max;
    }

    public class Joint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
        public bool autoConfigureConnectedAnchor = true;
    }

    public class HingeJoint2D : Joint2D
    {
        public bool useLimits;
        public JointAngleLimits2D limits;
    }

    public class FixedJoint2D : Joint2D
    {
        public float dampingRatio, frequency;
    }
}
