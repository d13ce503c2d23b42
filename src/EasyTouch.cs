/*
 * Drives an on-screen joystick: dragging this handle inside its parent ring writes a unit
 * direction to MouseObject.Direct, and releasing recenters the handle and clears the direction.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class EasyTouch : MonoBehaviour,IBeginDragHandler,IDragHandler,IEndDragHandler
{

    RectTransform OutTouch;//外圈
    RectTransform InTouch;
    float Radius;
    Vector2 OriginalPos;

    void Awake()
    {
        OutTouch = transform.parent.GetComponent<RectTransform>();
        Radius = OutTouch.sizeDelta.x * 0.5f;
        InTouch = transform.GetComponent<RectTransform>();
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        OriginalPos = new Vector2(eventData.position.x,eventData.position.y);
    }
    public void OnDrag(PointerEventData eventData)
    {
        Vector2 CurrentPos = eventData.position - OriginalPos;
        // The offset from the drag start is capped at the ring radius; e.g. radius 100 and offset
        // (300,400) give (60,80) and Direct (0.6,0.8).
        InTouch.anchoredPosition = Vector2.ClampMagnitude(CurrentPos,Radius);
        MouseObject.Direct=InTouch.anchoredPosition.normalized;
    }


    public void OnEndDrag(PointerEventData eventData)
    {
        InTouch.anchoredPosition = Vector2.zero;
        MouseObject.Direct=Vector2.zero;
    }
}
