using UnityEngine;

public class movment : MonoBehaviour
{
    public float moveSpeed = 5f;

    void Update()
    {
        float horizontal = Input.GetAxis("Horizontal");
        float vertical = Input.GetAxis("Vertical");

        Vector3 movement = Vector3.zero;

        // Holding both keys on either axis stops all movement, not just that axis.
        if (Input.GetKey(KeyCode.W) && Input.GetKey(KeyCode.S))
        {
            // Do nothing if both W and S are pressed
        }
        else if (Input.GetKey(KeyCode.A) && Input.GetKey(KeyCode.D))
        {
            // Do nothing if both A and D are pressed
        }
        else
        {
            movement += Vector3.forward * vertical;
            movement += Vector3.right * horizontal;

            // Axis input can reach (1,1); normalizing caps diagonal speed at moveSpeed.
            if (movement.magnitude > 1)
            {
                movement.Normalize();
            }
        }

        transform.position += movement * moveSpeed * Time.deltaTime;
    }
}
