// Plain stand-in for the Unity engine (not Unity's code): bodies, colliders, joints and renderers hold
// their values; no physics is simulated and nothing is drawn. The host delivers contacts with messages.
namespace UnityEngine
{
	public sealed class Rigidbody : Component
	{
		public bool isKinematic;
		public bool freezeRotation;
		public float mass = 1f;
		public Vector3 centerOfMass;

		public void AddRelativeForce(Vector3 force)
		{
		}
	}

	public class Collider : Component
	{
	}

	public sealed class BoxCollider : Collider
	{
	}

	public sealed class Collision
	{
		public Collision(Collider collider, Vector3 relativeVelocity)
		{
			this.collider = collider;
			this.relativeVelocity = relativeVelocity;
		}

		public Collider collider { get; }
		public Vector3 relativeVelocity { get; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public sealed class MeshRenderer : Renderer
	{
	}

	public enum ConfigurableJointMotion
	{
		Locked,
		Limited,
		Free
	}

	public enum RigidbodyConstraints
	{
		None
	}

	public struct JointLimits
	{
	}

	public struct SoftJointLimit
	{
		public float limit;
	}

	public sealed class ConfigurableJoint : Component
	{
		public ConfigurableJointMotion xMotion, yMotion, zMotion;
		public ConfigurableJointMotion angularXMotion, angularYMotion, angularZMotion;
		public Vector3 anchor;
		public Vector3 axis;
		public Rigidbody connectedBody;
		public SoftJointLimit lowAngularXLimit, highAngularXLimit;
		public float breakForce, breakTorque;
	}
}
