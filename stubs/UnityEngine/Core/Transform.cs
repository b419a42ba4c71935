// Stand-in for UnityEngine.Transform: hierarchy with local and world position, rotation and scale.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Transform : Component
	{
		internal Transform parentValue;
		internal readonly List<Transform> children = new List<Transform> ();
		internal Vector3 localPositionValue, localScaleValue = Vector3.one;
		internal Quaternion localRotationValue = Quaternion.identity;

		public Vector3 localPosition { get => localPositionValue; set => localPositionValue = value; }
		public Quaternion localRotation { get => localRotationValue; set => localRotationValue = Quaternion.Normalize (value); }
		public Vector3 localScale { get => localScaleValue; set => localScaleValue = value; }
		public Vector3 localEulerAngles { get => localRotationValue.eulerAngles; set => localRotationValue = Quaternion.Euler (value); }

		public Vector3 position {
			get => parentValue == null ? localPositionValue : parentValue.TransformPoint (localPositionValue);
			set => localPositionValue = parentValue == null ? value : parentValue.InverseTransformPoint (value);
		}
		public Quaternion rotation {
			get => parentValue == null ? localRotationValue : parentValue.rotation * localRotationValue;
			set => localRotation = parentValue == null ? value : Quaternion.Inverse (parentValue.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler (value); }
		public Vector3 lossyScale => parentValue == null ? localScaleValue : Vector3.Scale (parentValue.lossyScale, localScaleValue);

		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 up => rotation * Vector3.up;

		public Vector3 TransformPoint (Vector3 p) {
			Vector3 r = localPositionValue + localRotationValue * Vector3.Scale (localScaleValue, p);
			return parentValue == null ? r : parentValue.TransformPoint (r);
		}
		public Vector3 InverseTransformPoint (Vector3 p) {
			if (parentValue != null) p = parentValue.InverseTransformPoint (p);
			Vector3 v = Quaternion.Inverse (localRotationValue) * (p - localPositionValue), s = localScaleValue;
			return new Vector3 (s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
		}

		public void Rotate (Vector3 eulers) => Rotate (eulers, Space.Self);
		public void Rotate (Vector3 eulers, Space relativeTo) {
			Quaternion q = Quaternion.Euler (eulers);
			if (relativeTo == Space.Self) localRotation = localRotationValue * q;
			else rotation = q * rotation;
		}
		public void Rotate (float x, float y, float z) => Rotate (new Vector3 (x, y, z));
		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			Quaternion q = Quaternion.AngleAxis (angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
		public void LookAt (Transform target) => LookAt (target.position);
		public void LookAt (Vector3 worldPosition) => LookAt (worldPosition, Vector3.up);
		public void LookAt (Vector3 worldPosition, Vector3 worldUp) {
			Vector3 d = worldPosition - position;
			if (d != Vector3.zero) rotation = Quaternion.LookRotation (d, worldUp);
		}

		public Transform parent { get => parentValue; set => SetParent (value, true); }
		public void SetParent (Transform p) => SetParent (p, true);
		public void SetParent (Transform p, bool worldPositionStays) {
			if (p == parentValue) return;
			bool was = go.activeInHierarchy;
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			if (parentValue != null) parentValue.children.Remove (this);
			else Engine.roots.Remove (go);
			parentValue = p;
			if (p != null) p.children.Add (this);
			else Engine.roots.Add (go);
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				localScaleValue = new Vector3 (ps.x == 0 ? 0 : scale.x / ps.x, ps.y == 0 ? 0 : scale.y / ps.y, ps.z == 0 ? 0 : scale.z / ps.z);
			}
			if (was != go.activeInHierarchy) {
				if (was) Engine.Deactivate (go);
				else Engine.Activate (go);
			}
		}
		public void DetachChildren () {
			foreach (Transform c in children.ToArray ()) c.SetParent (null);
		}

		public int childCount => children.Count;
		/// <summary>
		/// An index out of range throws the List's ArgumentOutOfRangeException here. Unity throws a
		/// UnityException reporting the child out of bounds.
		/// </summary>
		public Transform GetChild (int index) => children[index];
		public Transform Find (string n) {
			Transform t = this;
			foreach (string part in n.Split ('/')) {
				t = t.children.Find (c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}
	}
}
