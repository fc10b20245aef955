/*
 * Reports whether the pointer is over any UI graphic below this object by running each child
 * GraphicRaycaster at the mouse position.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class UI_Avoider : MonoBehaviour
{
    //检查点击是否落在UI上
    public bool isTouchOnUI()
    {
        // Needs a direct child named EventSystem. The search stops at the first raycaster with a
        // hit, and GetComponentsInChildren skips inactive children.
        EventSystem eventSystem = this.gameObject.transform.Find("EventSystem").GetComponent<EventSystem>();
        Transform[] children = GetComponentsInChildren<Transform>();
        foreach (Transform child in children)
        {
            GraphicRaycaster raycaster = child.GetComponent<GraphicRaycaster>();
            if (raycaster)
            {
                PointerEventData pointerData = new PointerEventData(eventSystem);
                pointerData.pressPosition = Input.mousePosition;
                pointerData.position = Input.mousePosition;
                List<RaycastResult> results = new List<RaycastResult>();
                raycaster.Raycast(pointerData, results);
                if (results.Count > 0)
                {
                    return true;
                }
            }
        }
        return false;
    }
}
