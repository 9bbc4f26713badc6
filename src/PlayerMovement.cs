/*
 * Moves a player on world axes with WASD and handles jumping through its Rigidbody. Update reads
 * input, moves the transform directly, tests for ground and starts jumps. FixedUpdate adds extra
 * gravity while the player is airborne, using the grounded flag that Update sets. Any collision
 * restores the single available jump.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public Transform groundCheck;
    public LayerMask groundLayer;
    public float moveSpeed = 5f;
    public float jumpForce = 8f;
    public float lowJumpMultiplier = 8f;
    public float fallMultiplier = 20f;
    public Rigidbody rb;

    /// <summary>
    /// Only one jump is available, and it is restored in OnCollisionEnter.
    /// </summary>
    private int jumpCounter = 1;
    public bool isGrounded;
    private bool wasGrounded = true;

    public Animator animator;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
        if (rb == null)
        {
            Debug.LogError("Rigidbody component not found on player! Jumping will not work.");
        }

        animator = GetComponent<Animator>();
        if (animator == null)
        {
            Debug.LogWarning("Animator component not found on player. Jump animation won't play.");
        }
    }

    void Update()
    {
        // Movement
        Vector3 movement = Vector3.zero;

        // Pressing opposite keys together cancels them out, so that axis adds nothing.
        if (Input.GetKey(KeyCode.W) && !Input.GetKey(KeyCode.S))
            movement += Vector3.forward;
        else if (Input.GetKey(KeyCode.S) && !Input.GetKey(KeyCode.W))
            movement += Vector3.back;

        if (Input.GetKey(KeyCode.A) && !Input.GetKey(KeyCode.D))
            movement += Vector3.left;
        else if (Input.GetKey(KeyCode.D) && !Input.GetKey(KeyCode.A))
            movement += Vector3.right;

        // Diagonal input (1, 0, 1) has length 1.414 and is scaled to about 0.707 per axis, so
        // diagonal speed matches straight-line speed.
        if (movement.magnitude > 1f) // Normalize if moving diagonally
            movement.Normalize();

        // The position is set directly, not through the Rigidbody, so horizontal motion ignores
        // physics forces.
        transform.position += movement * moveSpeed * Time.deltaTime;

        // Ground Check
        isGrounded = Physics.CheckSphere(groundCheck.position, 0.2f, groundLayer);

        // Update animator grounded state
        if (animator != null)
        {
            // The 0.2 radius here matches the gizmo drawn in OnDrawGizmos.
            animator.SetBool("IsGrounded", isGrounded);
        }

        wasGrounded = isGrounded;

        // Jumping
        if (isGrounded && jumpCounter > 0 && Input.GetButtonDown("Jump"))
        {
            // Reset Y velocity
            rb.linearVelocity = new Vector3(rb.linearVelocity.x, 0f, rb.linearVelocity.z);

            // Apply jump force
            rb.AddForce(Vector3.up * jumpForce, ForceMode.Impulse);
            // Vertical speed was zeroed just before the impulse, so each jump starts from the same
            // upward speed whatever the player was doing before.
            Debug.Log("Jumping!");

            // Trigger animator jump
            if (animator != null)
            {
                animator.SetTrigger("Jump");
            }

            // A new jump needs both ground contact and a collision to restore the counter.
            jumpCounter--;
        }
    }

    void FixedUpdate()
    {
        if (rb != null && !isGrounded)
        {
            // Extra acceleration is gravity × (multiplier − 1), making the total multiplier ×
            // gravity. Example: −9.81 × 19 adds about −186 m/s², so a fall feels twenty times
            // normal gravity.
            if (rb.linearVelocity.y < 0)
            {
                // Stronger gravity on fall
                rb.AddForce(Vector3.up * Physics.gravity.y * (fallMultiplier - 1), ForceMode.Acceleration);
            }
            else if (rb.linearVelocity.y > 0 && !Input.GetButton("Jump"))
            {
                // Lighter gravity if jump is released
                rb.AddForce(Vector3.up * Physics.gravity.y * (lowJumpMultiplier - 1), ForceMode.Acceleration);
            }
        }
    }

    // Reset the jump when touching anything
    void OnCollisionEnter(Collision collision)
    {
        // Any collision counts, including walls or objects above the ground layer.
        jumpCounter = 1;
    }

    public void OnDrawGizmos()
    {
        if (groundCheck != null)
        {
            Gizmos.color = Color.red;
            // Draws the same 0.2 sphere used by the ground check.
            Gizmos.DrawWireSphere(groundCheck.position, 0.2f);
        }
    }
}
