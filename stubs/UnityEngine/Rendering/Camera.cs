// Stand-in for UnityEngine's Camera, Light and ParticleSystem: state only; a particle system plays when its object
// becomes active. Camera.main is the first enabled camera on an active object tagged MainCamera; ScreenPointToRay uses Screen's size.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000;

		public static Camera main
		{
			get
			{
				foreach (GameObject root in Engine.RootObjects)
					foreach (Camera c in root.GetComponentsInChildren<Camera>())
						if (c.isActiveAndEnabled && c.CompareTag("MainCamera")) return c;
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 pos)
		{
			float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float aspect = (float)Screen.width / Screen.height;
			Vector3 local = new Vector3((2 * pos.x / Screen.width - 1) * tan * aspect, (2 * pos.y / Screen.height - 1) * tan, 1);
			Vector3 dir = (transform.rotation * local).normalized;
			return new Ray(transform.position + dir * nearClipPlane, dir);
		}
	}

	public class Light : Behaviour {}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		// Particles are not simulated, so an emitted burst leaves no state.
		public void Emit(int count) {}
		public void Play(bool withChildren = true) { Set(true, withChildren); }
		public void Stop(bool withChildren = true) { Set(false, withChildren); }

		void Set(bool playing, bool withChildren)
		{
			if (!withChildren) { isPlaying = playing; return; }
			foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) p.isPlaying = playing;
		}
	}
}
