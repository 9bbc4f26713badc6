/*
 * Zooms a camera with the scroll wheel. Each scroll step narrows or widens the view and also moves
 * the camera along its facing direction. The new position is then clamped inside a box.
 */
using UnityEngine;

public class CameraZoom : MonoBehaviour
{
    public float zoomSpeed = 10f;
    public float minZoom = 5f;
    public float maxZoom = 60f;
    public Vector2 xLimits = new Vector2(-100f, 100f);
    public Vector2 zLimits = new Vector2(-100f, 100f);
    public float minY = 5f;
    public float maxY = 100f;

    private Camera cam;

    void Start()
    {
        cam = GetComponent<Camera>();
        // Update returns early when no Camera component is found, so the script does nothing in
        // that case.
        if (cam == null)
        {
            Debug.LogError("CameraZoom script must be attached to a Camera.");
        }
    }

    void Update()
    {
        if (cam == null) return;

        float scroll = Input.GetAxis("Mouse ScrollWheel");
        if (scroll != 0f)
        {
            // Zoom handling
            if (cam.orthographic)
            {
                // Orthographic and perspective cameras share the same 5 to 60 bounds, read as size
                // or as field-of-view degrees.
                cam.orthographicSize = Mathf.Clamp(cam.orthographicSize - scroll * zoomSpeed, minZoom, maxZoom);
            }
            else
            {
                cam.fieldOfView = Mathf.Clamp(cam.fieldOfView - scroll * zoomSpeed, minZoom, maxZoom);
            }

            Vector3 newPos = transform.position;
            // Example: scroll 0.1 with zoomSpeed 10 lowers the field of view by 1 and moves the
            // camera 1 unit forward.
            newPos += transform.forward * scroll * zoomSpeed;

            // Clamp X, Y, Z
            newPos.x = Mathf.Clamp(newPos.x, xLimits.x, xLimits.y);
            // The Y bounds are separate from the X and Z limit vectors, and the camera is kept
            // between 5 and 100 units high.
            newPos.y = Mathf.Clamp(newPos.y, minY, maxY);
            newPos.z = Mathf.Clamp(newPos.z, zLimits.x, zLimits.y);

            transform.position = newPos;
        }
    }
}
