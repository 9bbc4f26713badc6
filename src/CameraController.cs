/*
 * Drives a camera in one of two modes, switched with the Y key. Locked mode eases toward a fixed
 * offset from the target and faces it. Unlocked mode moves only while the right mouse button is
 * held, orbiting the target with mouse motion. When unlocked and the button is up, the camera
 * stays where it is.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraController : MonoBehaviour
{
    public Transform target;
    public float smoothSpeed = 0.3f;
    public Vector3 offset = new Vector3(0, 5, -10);
    public float minCameraSpeed = 1f;
    public float maxCameraSpeed = 10f;
    public float freeCameraSensitivity = 5f;
    public Slider cameraSpeedSlider;

    private bool isLocked = true;
    private float freeCameraSpeed = 5f;
    private bool isFreeCameraActive = false;

    void Start()
    {
        // Snaps to the offset at start so locked mode's easing begins at its resting spot. Target
        // must be assigned.
        transform.position = target.position + offset;
    }

    void Update()
    {
        // Toggle between locked camera (MMO view) and free camera (zoom and dragging)
        if (Input.GetKeyDown(KeyCode.Y))
        {
            isLocked = !isLocked;
        }

        // Right-button state is tracked in both modes, but it only has an effect while unlocked.
        if (Input.GetMouseButtonDown(1))
        {
            isFreeCameraActive = true;
        }
        else if (Input.GetMouseButtonUp(1))
        {
            isFreeCameraActive = false;
        }

        if (isLocked)
        {
            LockedCamera();
        }
        else if (isFreeCameraActive)
        {
            FreeCamera();
            // Adjust camera speed with the slider
            freeCameraSpeed = Mathf.Clamp(cameraSpeedSlider.value, minCameraSpeed, maxCameraSpeed);
        }
    }

    void LockedCamera()
    {
        // Follow the target with an offset
        Vector3 desiredPosition = target.position + offset;
        // The factor is a fraction of the remaining gap covered each frame: 0.3 × 0.016 s ≈ 0.005,
        // so the camera closes about half a percent of the distance per frame at 60 fps.
        transform.position = Vector3.Lerp(transform.position, desiredPosition, smoothSpeed * Time.deltaTime);
        transform.LookAt(target);
    }

    void FreeCamera()
    {
        // Free camera rotation based on mouse movement
        float mouseX = Input.GetAxis("Mouse X") * freeCameraSpeed * freeCameraSensitivity;
        // Mouse delta is scaled twice, so each input unit turns 5 × 5 = 25 degrees at the default
        // speed and sensitivity.
        float mouseY = Input.GetAxis("Mouse Y") * freeCameraSpeed * freeCameraSensitivity;

        transform.RotateAround(target.position, Vector3.up, mouseX);
        // The pitch axis is the camera's own right vector, taken after the yaw rotation above.
        transform.RotateAround(target.position, transform.right, -mouseY);
    }
}
