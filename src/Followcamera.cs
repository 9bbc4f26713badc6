/*
 * Follows the object tagged Player with damped motion, always facing it. The scroll wheel moves
 * the camera nearer or farther along the offset's Z axis.
 */
using UnityEngine;

public class Followcamera : MonoBehaviour
{
    private Transform target;

    public float smoothSpeed = 0.125f;
    public Vector3 offset = new Vector3(0f, 0f, -10f);
    public float zoomSensitivity = 5f;
    public float minZoom = 5f;
    public float maxZoom = 15f;

    private Vector3 velocity = Vector3.zero;

    private void Start()
    {
        // A Player-tagged object must exist at start.
        target = GameObject.FindGameObjectWithTag("Player").transform;
    }

    private void LateUpdate()
    {
        if (target != null)
        {
            Vector3 desiredPosition = target.position + offset;
            // SmoothDamp uses smoothSpeed as an approximate time in seconds to reach the target,
            // and keeps its own velocity across frames.
            transform.position = Vector3.SmoothDamp(transform.position, desiredPosition, ref velocity, smoothSpeed);
            transform.LookAt(target);

            // Zoom in and out
            float scroll = Input.GetAxis("Mouse ScrollWheel");
            offset.z += scroll * zoomSensitivity;
            // The offset is kept between −15 and −5. Example: −10 plus a 0.1 scroll × 5 gives
            // −9.5. The new offset is used from the next frame.
            offset.z = Mathf.Clamp(offset.z, -maxZoom, -minZoom);
        }
    }
}
