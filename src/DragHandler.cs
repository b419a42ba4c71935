/*
 * Rotates a target object from pointer drags. Each of the three drag callbacks stores the latest
 * event data and runs the same update, which adds the scaled pointer delta to deltaOfPointer and
 * writes the total as local Euler angles. A separate public method casts a ray from the main
 * camera through the mouse position against the chosen layers and draws debug lines for it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragHandler : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{

    public GameObject rotateObject;
    PointerEventData pointerData;
    [Header("-----Mouse Position---")]public LayerMask layerHit;
    Ray ray;
    RaycastHit hit;
    [Range(1,20)]public float speed = 1;

    /// <summary>
    /// This total is never reset here, so each new drag continues from the orientation the last one
    /// left.
    /// </summary>
    public Vector2 deltaOfPointer = Vector2.zero;


    public void OnDrag(PointerEventData Data)
    {
        pointerData = Data;
        OnDragUpdate();
    }

    public void OnBeginDrag(PointerEventData Data)
    {
        pointerData = Data;
        OnDragUpdate();
    }

    public void OnEndDrag(PointerEventData Data)
    {
        pointerData = Data;
        OnDragUpdate();
    }

    void OnDragUpdate()
    {
        if (rotateObject && pointerData != null)
        {
            // The delta is scaled by frame time and speed. For example, a 10-pixel horizontal move
            // over 0.02 s at speed 5 adds 1 to x.
            deltaOfPointer += pointerData.delta * Time.deltaTime * speed;
            // Vertical motion drives the X angle and horizontal motion drives the negated Y angle,
            // while Z stays 0.
            rotateObject.transform.localEulerAngles = new Vector3(deltaOfPointer.y, -deltaOfPointer.x, 0);
        }
    }

    public void GetInputMousePosition()
    {
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        Debug.DrawLine(ray.origin, ray.direction * 50, Color.green, 2.0f);
        if (Physics.Raycast(ray, out hit, 3000, layerHit))
        {
            if(hit.collider)
            {
                // int.Parse requires the hit collider's name to be numeric and throws otherwise.
                int x = int.Parse(hit.collider.name);
                Debug.DrawLine(ray.origin, hit.point, Color.blue, 5.0f);
            }
        }
    }
}
