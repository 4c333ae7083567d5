/*
 * Logs a message on each frame while the mouse drags this object's collider.
 */
using UnityEngine;
public class MouseDragHandler : MonoBehaviour
{
    void Start() { }
    void OnMouseDrag()
    {
        Debug.Log("yep");
    }

    void Update()
    {
    }
}
