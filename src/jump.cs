/*
 * Moves the player on WASD by writing the transform directly, and checks for ground with a small
 * sphere at groundCheck. The player can jump with an impulse once per landing. FixedUpdate adds
 * extra gravity while falling and while rising without Jump held, which gives faster falls and
 * shorter tap jumps. When an Animator is present, it receives IsGrounded every frame and a Jump
 * trigger.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public float moveSpeed = 5f;
    public float jumpForce = 8f;
    public float lowJumpMultiplier = 8f;
    public float fallMultiplier = 20f;

    public Transform groundCheck;
    public LayerMask groundLayer;
    public Rigidbody rb;
    public bool isGrounded;
    /// <summary>
    /// One jump is allowed per landing. A jump spends it, and OnCollisionEnter restores it.
    /// </summary>
    private int jumpCounter = 1;
    private bool wasGrounded = true;

    public Animator animator; // Animator component for the character

    public void OnDrawGizmos()
    {
        if (groundCheck != null)
        {
            Gizmos.color = Color.red;
            Gizmos.DrawWireSphere(groundCheck.position, 0.2f);
        }
    }

    void Start()
    {
        // Attempt to get the Rigidbody component attached to the player
        rb = GetComponent<Rigidbody>();
        if (rb == null)
        {
            Debug.LogError("Rigidbody component not found on player! Jumping will not work.");
        }

        // Attempt to get the Animator component attached to the player
        animator = GetComponent<Animator>();
        if (animator == null)
        {
            Debug.LogWarning("Animator component not found on player. Jump animation won't play.");
        }
    }

    void Update()
    {
        // Horizontal and vertical input movement
        Vector3 move = Vector3.zero;

        // Pressing both opposite keys cancels movement on that axis.
        if (Input.GetKey(KeyCode.W) && !Input.GetKey(KeyCode.S))
        {
            move += Vector3.forward;
        }
        else if (Input.GetKey(KeyCode.S) && !Input.GetKey(KeyCode.W))
        {
            move += Vector3.back;
        }

        if (Input.GetKey(KeyCode.A) && !Input.GetKey(KeyCode.D))
        {
            move += Vector3.left;
        }
        else if (Input.GetKey(KeyCode.D) && !Input.GetKey(KeyCode.A))
        {
            move += Vector3.right;
        }

        // A diagonal of length √2 ≈ 1.414 is scaled to 1, so it is no faster than a straight move.
        if (move.magnitude > 1f)
            move.Normalize();

        transform.position += move * moveSpeed * Time.deltaTime;

        // Ground check
        isGrounded = Physics.CheckSphere(groundCheck.position, 0.2f, groundLayer);

        // Update animator based on grounded
        if (animator != null)
        {
            animator.SetBool("IsGrounded", isGrounded);
        }

        wasGrounded = isGrounded;

        // Jump handling with Animator trigger
        if (isGrounded && jumpCounter > 0 && Input.GetButtonDown("Jump"))
        {
            // Apply jump force
            rb.linearVelocity = new Vector3(rb.linearVelocity.x, 0f, rb.linearVelocity.z);
            // The vertical velocity was zeroed first, so each jump starts from rest. With mass 1,
            // an impulse of 8 gives 8 units/s upward.
            rb.AddForce(Vector3.up * jumpForce, ForceMode.Impulse);
            Debug.Log("Jumping!");

            // Play jump animation via Animator trigger
            if (animator != null)
            {
                animator.SetTrigger("Jump");
            }

            jumpCounter--; // Decrement jump counter
        }
    }

    private void FixedUpdate()
    {
        if (rb != null && !isGrounded)
        {
            if (rb.linearVelocity.y < 0)
            {
                // With gravity -9.81 and fallMultiplier 20, this adds 19 × -9.81 ≈ -186 units/s².
                // That makes the fall 20× gravity, whatever the mass.
                rb.AddForce(Vector3.up * Physics.gravity.y * (fallMultiplier - 1), ForceMode.Acceleration);
            }
            else if (rb.linearVelocity.y > 0 && !Input.GetButton("Jump"))
            {
                // With lowJumpMultiplier 8, rising without Jump held gets 8× gravity, which cuts
                // the jump short.
                rb.AddForce(Vector3.up * Physics.gravity.y * (lowJumpMultiplier - 1), ForceMode.Acceleration);
            }
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        // Any collision at all restores the jump, not only contact with the ground layer.
        jumpCounter = 1; // Reset jump counter on landing
    }
}
