/*
 * Damps this Rigidbody's spin toward zero every frame, over a smoothing time of about 0.2 seconds.
 */
using UnityEngine;

public class physics : MonoBehaviour
{
    Rigidbody rb;
    float step;

    void Start()
    {
        step = Time.deltaTime;
        rb = GetComponent<Rigidbody>();
    }

    void Update()
    {
        Vector3 targetAngularVelocity = Vector3.zero;
        // This helper velocity is created fresh on each call, so no smoothing state carries over
        // between frames.
        Vector3 angularVelocityVelocity = Vector3.zero;
        float smoothTime = 0.2f;

        rb.angularVelocity = Vector3.SmoothDamp(rb.angularVelocity, targetAngularVelocity, ref angularVelocityVelocity, smoothTime);
    }
}
