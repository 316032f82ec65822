/*
 * Shows a custom cursor texture while the pointer is over this object's collider and restores the
 * default on exit. Update keeps the object at the mouse's screen position.
 */
using UnityEngine;

public class CursorManager : MonoBehaviour
{
    public Vector2 hotSpot = Vector2.zero;
    public Texture2D cursorTexture;
    public CursorMode cursorMode;

    void OnMouseEnter()
    {
        Cursor.SetCursor(cursorTexture, hotSpot, cursorMode);
    }

    void OnMouseExit()
    {
        Cursor.SetCursor(null, Vector2.zero, cursorMode);
    }

    void Update()
    {
        gameObject.transform.position = Input.mousePosition;
    }
}
