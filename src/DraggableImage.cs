/*
 * Lets a UI element be dragged with the pointer, and snaps it back unless the drop moved it under
 * a new parent. OnBeginDrag records the start position and parent and publishes the object in
 * DraggedItem, and OnEndDrag compares the parent to decide what happens.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DraggableImage : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{
    public static GameObject DraggedItem;
    Vector3 OldPos;
    Transform OldParent;

    public void OnBeginDrag(PointerEventData eventData)
    {
        DraggedItem = gameObject;
        OldPos = transform.position;
        OldParent = transform.parent;
        // Turning raycast blocking off lets the pointer reach drop targets under the dragged item;
        // this needs a CanvasGroup on the same object.
        GetComponent<CanvasGroup>().blocksRaycasts = false;
    }

    public void OnDrag(PointerEventData eventData)
    {
        transform.position = eventData.position;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        GetComponent<CanvasGroup>().blocksRaycasts = true;
        // A changed parent counts as a drop, so this component is removed and the item can no
        // longer be dragged.
        if (transform.parent == OldParent)
        {
            transform.position = OldPos;
        }
        else
        {
            Destroy(gameObject.GetComponent<DraggableImage>());
        }
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
