/*
 * Keeps this UI element over a world target, offset by (1, 1.5, 0) world units, using Camera.main
 * each frame.
 */
using UnityEngine;

public class UIController : MonoBehaviour
{
    [SerializeField]
    private Canvas canvas;
    [SerializeField]
    private Transform targetTfm;

    private RectTransform canvasRectTfm;
    private RectTransform myRectTfm;

    private Vector3 offset = new Vector3(1, 1.5f, 0);

    // Start is called before the first frame update
    void Start()
    {
        canvasRectTfm = canvas.GetComponent<RectTransform>();
        myRectTfm = GetComponent<RectTransform>();
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 screenPos;
        switch (canvas.renderMode)
        {
            case RenderMode.ScreenSpaceOverlay:
                // In overlay mode the pixel screen point is used directly as the element's
                // position.
                myRectTfm.position = RectTransformUtility.WorldToScreenPoint(Camera.main, targetTfm.position + offset);
                break;
            case RenderMode.ScreenSpaceCamera:
                // This is a screen point in pixels; the next call converts it into the canvas's
                // local coordinates through the same camera.
                var viewportPos = RectTransformUtility.WorldToScreenPoint(Camera.main, targetTfm.position + offset);
                RectTransformUtility.ScreenPointToLocalPointInRectangle(canvasRectTfm, viewportPos, Camera.main, out screenPos);
                myRectTfm.localPosition = screenPos;
                break;
            case RenderMode.WorldSpace:
                // In world-space mode only the rotation is updated to face the camera; the
                // position stays unchanged.
                myRectTfm.LookAt(Camera.main.transform);
                break;
        }
    }
}
