/*
 * Drop target for the labeling activities. When a dragged item lands and its name matches
 * SlottedItem, it is reparented to the slot's centre and Slotted is sent to ControllerObject;
 * otherwise NotSlotted is sent. SlottedObject is static and shared by every slot.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SlotHandler : MonoBehaviour, IDropHandler
{
    public static GameObject SlottedObject;
    
    public GameObject ControllerObject,SlottedItem;  
    GameObject item;

    public GameObject Item
    {

        get
        {
            if (transform.childCount > 0)
            {
                Debug.Log("has child") ;
                return transform.GetChild(0).gameObject;
            }
            return null;
        }
    }

    public void OnDrop(PointerEventData eventData)
    {
         SlottedObject =DraggableImage.DraggedItem;
         if (!item && DraggableImage.DraggedItem.name==SlottedItem.name)
        {
            DraggableImage.DraggedItem.transform.SetParent(transform);
            DraggableImage.DraggedItem.transform.localPosition = Vector3.zero;
            // DontRequireReceiver avoids an error if the controller has no such method.
            ControllerObject.SendMessage("Slotted", SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            ControllerObject.SendMessage("NotSlotted", SendMessageOptions.DontRequireReceiver);
        }
        // Clears the shared drag reference after every drop, whether it was accepted or not.
        DraggableImage.DraggedItem =null;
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
