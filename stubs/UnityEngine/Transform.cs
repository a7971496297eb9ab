// Stand-in for UnityEngine.Transform (not Unity's code): parent and children, local position, Euler angles
// (Unity's Z, then X, then Y order) and scale, and the world position through the parents.
using System.Collections.Generic;
using Q = System.Numerics.Quaternion;
using V = System.Numerics.Vector3;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal readonly List<Transform> _children = new List<Transform>();
		Transform _parent;
		public Vector3 localPosition = Vector3.zero;
		public Vector3 localScale = Vector3.one;
		Vector3 _localEulerAngles = Vector3.zero;

		/// <summary>setting it keeps the local values</summary>
		public Transform parent {
			get { return _parent; }
			// Unlike Unity's parent setter, which keeps the world position and rotation by
			// changing the local values, this one leaves the world position to follow the new
			// parent.
			set {
				if (_parent != null) {
					_parent._children.Remove(this);
				}
				_parent = value;
				if (_parent != null) {
					_parent._children.Add(this);
				}
			}
		}

		public Transform root { get { return _parent == null ? this : _parent.root; } }

		public int childCount { get { return _children.Count; } }

		public Transform GetChild(int index_p)
		{
			return _children[index_p];
		}

		public Vector3 localEulerAngles {
			get { return _localEulerAngles; }
			set { _localEulerAngles = new Vector3(Normalize(value.x), Normalize(value.y), Normalize(value.z)); }
		}

		static float Normalize(float angle_p)
		{
			angle_p %= 360f;
			return angle_p < 0f ? angle_p + 360f : angle_p;
		}

		static Q Rotation(Vector3 euler_p)
		{
			return Q.CreateFromYawPitchRoll(euler_p.y * Mathf.Deg2Rad, euler_p.x * Mathf.Deg2Rad, euler_p.z * Mathf.Deg2Rad);
		}

		Q WorldRotation()
		{
			Q local = Rotation(_localEulerAngles);
			return _parent == null ? local : _parent.WorldRotation() * local;
		}

		/// <summary>a point in this transform's space to world space</summary>
		public Vector3 TransformPoint(Vector3 point_p)
		{
			V p = V.Transform(new V(point_p.x * localScale.x, point_p.y * localScale.y, point_p.z * localScale.z), Rotation(_localEulerAngles));
			Vector3 inParent = localPosition + new Vector3(p.X, p.Y, p.Z);
			return _parent == null ? inParent : _parent.TransformPoint(inParent);
		}

		public Vector3 InverseTransformPoint(Vector3 world_p)
		{
			Vector3 inParent = _parent == null ? world_p : _parent.InverseTransformPoint(world_p);
			Vector3 d = inParent - localPosition;
			V p = V.Transform(new V(d.x, d.y, d.z), Q.Inverse(Rotation(_localEulerAngles)));
			return new Vector3(p.X / localScale.x, p.Y / localScale.y, p.Z / localScale.z);
		}

		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
			set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
		}

		public Vector3 lossyScale {
			get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
		}

		public void Rotate(Vector3 eulers_p)
		{
			// Adds the angles to the stored Euler angles, unlike Unity's Rotate, which turns about
			// the object's own axes, so results can differ once the object is already rotated.
			localEulerAngles = _localEulerAngles + eulers_p;
		}

		/// <summary>moves along the transform's own axes</summary>
		public void Translate(Vector3 translation_p)
		{
			V d = V.Transform(new V(translation_p.x, translation_p.y, translation_p.z), WorldRotation());
			position = position + new Vector3(d.X, d.Y, d.Z);
		}
	}
}
