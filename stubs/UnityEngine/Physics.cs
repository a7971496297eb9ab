// Stand-in for Unity's physics (not Unity's code): a Rigidbody falls under gravity; a BoxCollider sends
// OnCollisionEnter(Collision) to the behaviours of a body that enters its box. Nothing bounces.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool useGravity = true;

		public void AddTorque(float x_p, float y_p, float z_p)
		{
			angularVelocity = angularVelocity + new Vector3(x_p, y_p, z_p) * 0.001f;
		}
	}

	public class BoxCollider : Component
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		public bool Contains(Vector3 world_p)
		{
			Vector3 c = transform.TransformPoint(center);
			Vector3 half = Vector3.Scale(transform.lossyScale, size) / 2f;
			return Mathf.Abs(world_p.x - c.x) <= Mathf.Abs(half.x) && Mathf.Abs(world_p.y - c.y) <= Mathf.Abs(half.y)
				&& Mathf.Abs(world_p.z - c.z) <= Mathf.Abs(half.z);
		}
	}

	public class Collision
	{
		public BoxCollider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		static readonly HashSet<(Rigidbody, BoxCollider)> _touching = new HashSet<(Rigidbody, BoxCollider)>();

		internal static void Simulate()
		{
			List<Rigidbody> bodies = new List<Rigidbody>();
			List<BoxCollider> boxes = new List<BoxCollider>();
			foreach (GameObject go in EngineHost.objects) {
				if (go.activeInHierarchy) {
					foreach (Component c in go._components) {
						if (c is Rigidbody body) {
							bodies.Add(body);
						}
						else if (c is BoxCollider box) {
							boxes.Add(box);
						}
					}
				}
			}
			foreach (Rigidbody body in bodies) {
				if (body.useGravity) {
					body.velocity = body.velocity + gravity * Time.deltaTime;
				}
				Vector3 from = body.transform.position;
				body.transform.position = from + body.velocity * Time.deltaTime;
				foreach (BoxCollider box in boxes) {
					if (box.gameObject == body.gameObject) {
						continue;
					}
					if (box.Contains(body.transform.position) || box.Contains((from + body.transform.position) / 2f)) {
						if (_touching.Add((body, box))) {
							// Only the moving body's behaviours hear of the contact, and only
							// through a one-argument OnCollisionEnter; Unity also tells the box's
							// object and accepts the method without its argument.
							foreach (Component c in body.gameObject._components.ToArray()) {
								if (c is MonoBehaviour mb) {
									EngineHost.Call(mb, "OnCollisionEnter", new Collision { collider = box });
								}
							}
						}
					}
					else {
						_touching.Remove((body, box));
					}
				}
			}
		}
	}
}
