// Plain stand-in for Unity's Rigidbody: on each fixed step gravity and the object's ConstantForce speed it
// up and it moves; no collisions, no spin.
namespace UnityEngine {
	public class Rigidbody : Component {
		static readonly Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		public Vector3 velocity;

		internal void Step(float dt) {
			Vector3 acceleration = gravity;
			ConstantForce force = GetComponent<ConstantForce>();
			if (force != null && force.isEnabled) acceleration += force.force + transform.rotation * force.relativeForce;
			velocity += acceleration * dt;
			transform.position += velocity * dt;
		}
	}
}
