/*
 * Finds the UI object under the mouse position by raycasting through the current event system. The
 * first raycast result is returned, or null when nothing is hit.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public static class UIUtils
{
    /// <summary>
    /// The UI object under the pointer, or null.
    /// </summary>
    public static GameObject GetPointerOverGameObject()
    {
        PointerEventData eventData = new PointerEventData(EventSystem.current);
        eventData.position = Input.mousePosition;
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventData, results);
        return results.Count > 0 ? results[0].gameObject : null;
    }
}
