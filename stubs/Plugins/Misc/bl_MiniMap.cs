// Stand-in for the UGUI MiniMap kit: the map (its camera) follows its target from above; an item leaves the map when destroyed.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
	public GameObject m_Target;

	void LateUpdate () {
		if (!m_Target) return;
		Vector3 p = m_Target.transform.position;
		transform.position = new Vector3(p.x, transform.position.y, p.z);
	}
}

public class bl_MiniMapItem : MonoBehaviour
{
	// The item is the object's mark on the map; removing it takes the mark off, at once or at the end of the frame alike.
	public void DestroyItem(bool immediate) {
		Destroy(this);
	}
}
