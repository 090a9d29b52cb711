using UnityEngine;

public class physics : MonoBehaviour
{
    private Rigidbody rb;
    private float step = Time.deltaTime;
    /// <summary>
    /// SmoothDamp keeps its state here between frames, so it must stay a field.
    /// </summary>
    private Vector3 currentVelocity = Vector3.zero; // SmoothDamp will update this velocity
    
    // Start is called before the first frame update
    void Start()
    {
        // Update uses rb every frame, so a Rigidbody must be on this object.
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 stopRotation = Vector3.zero; // The desired angular velocity to stop rotation
        // Spin eases toward zero over roughly this many seconds.
        float smoothTime = 0.2f; // Time it takes to reach targetAngularVelocity smoothly

        // Use SmoothDamp to smoothly stop the rotation over time
        rb.angularVelocity = Vector3.SmoothDamp(rb.angularVelocity, stopRotation, ref currentVelocity, smoothTime);
    }
}
