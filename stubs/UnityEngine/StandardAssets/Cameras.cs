// Stand-in for Standard Assets' SmoothFollow and AutoCam.
// SmoothFollow keeps behind its target at distance and height, damped; AutoCam moves to its
// target's position and turns to its facing, at its move and turn speeds.
using UnityEngine;

namespace UnityStandardAssets.Utility
{
	public class SmoothFollow : MonoBehaviour
	{
		public Transform target;
		public float distance = 10;
		public float height = 5;
		public float rotationDamping;
		public float heightDamping;

		void LateUpdate()
		{
			if (!target) return;
			float dt = Time.deltaTime;
			float yaw = transform.eulerAngles.y;
			yaw += Mathf.DeltaAngle(yaw, target.eulerAngles.y) * Mathf.Clamp01(rotationDamping * dt);
			float y = Mathf.Lerp(transform.position.y, target.position.y + height, heightDamping * dt);
			Vector3 p = target.position - Quaternion.Euler(0, yaw, 0) * Vector3.forward * distance;
			transform.position = new Vector3(p.x, y, p.z);
			transform.LookAt(target);
		}
	}
}

namespace UnityStandardAssets.Cameras
{
	public class AutoCam : MonoBehaviour
	{
		public Transform m_Target;
		public float m_MoveSpeed = 3;
		public float m_TurnSpeed = 1;

		void LateUpdate()
		{
			if (!m_Target) return;
			float dt = Time.deltaTime;
			transform.position = Vector3.Lerp(transform.position, m_Target.position, dt * m_MoveSpeed);
			transform.rotation = Quaternion.Lerp(transform.rotation, m_Target.rotation, dt * m_TurnSpeed);
		}
	}
}
