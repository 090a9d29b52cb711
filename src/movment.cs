using UnityEngine;

public class movment : MonoBehaviour
{
    public float moveSpeed = 5f;
    
    void Update()
    {
        // GetAxis is smoothed, so speed ramps up and down rather than switching instantly.
        float moveHorizontal = Input.GetAxis("Horizontal");
        float moveVertical = Input.GetAxis("Vertical");

        // Create movement vector
        Vector3 moveDirection = Vector3.zero;

        // Prevent movement in both up and down directions simultaneously
        if (!(Input.GetKey(KeyCode.W) && Input.GetKey(KeyCode.S)))
        {
            // Prevent movement in both left and right directions simultaneously
            if (!(Input.GetKey(KeyCode.A) && Input.GetKey(KeyCode.D)))
            {
                // Holding both keys of either opposite pair stops all movement, not just that
                // axis.
                moveDirection += Vector3.forward * moveVertical;
                moveDirection += Vector3.right * moveHorizontal;

                // Normalize to ensure consistent movement speed in all directions
                if (moveDirection.magnitude > 1)
                    moveDirection.Normalize();
            }
        }

        // Update the player's position based on movement direction and speed
        transform.position += moveDirection * moveSpeed * Time.deltaTime;
    }
}
