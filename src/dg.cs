/*
 * Moves the object with the pointer, keeping the offset from where it was grabbed and its own z;
 * letting go sets Food1TrayHit.MouseUp.
 */
using UnityEngine;

public class dg : MonoBehaviour
{
    Vector3 offset;

    void OnMouseDown()
    {
        offset = transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }
    void OnMouseDrag()
    {
        Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition) + offset;
        transform.position = new Vector3(point.x, point.y, transform.position.z);
    }
    void OnMouseUp()
    {
        Food1TrayHit.MouseUp = true;
    }
}
