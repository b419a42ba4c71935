using UnityEngine;

/// <summary>
/// This script display on Scene view around the world space canvas
/// it's very useful for scale and position canvas
/// </summary>
public class bl_WorldSpace : MonoBehaviour {

    [Header("Use UI editor Tool for scale the wordSpace")]
    public Color GizmoColor = new Color(1f, 1f, 1f, 0.75f);

    /// <summary>
    /// Runs only while this object is selected, so the box appears only during placement.
    /// </summary>
    void OnDrawGizmosSelected()
    {
        RectTransform rect = GetComponent<RectTransform>();
        Vector3 size = rect.sizeDelta;
        Vector3 pos = rect.localPosition;
        Gizmos.color = GizmoColor;
        // Height goes on the z axis with a fixed thickness of 2; a 400x300 rect draws a 400x2x300
        // box.
        Gizmos.DrawCube(pos, new Vector3(size.x, 2, size.y));
        Gizmos.DrawWireCube(pos, new Vector3(size.x, 2, size.y));
    }
}
