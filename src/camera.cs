/*
 * Keeps the camera behind a target while following is on, with the Y key turning following on and
 * off. Dragging with the right mouse button adds a sideways shift, which builds up over frames in
 * Update. LateUpdate then places the camera at the target plus the offset plus that shift and
 * turns it to look at the target.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Transform target;
    public Vector3 offset = new Vector3(0f, 5f, -10f);
    public float moveSpeed = 10f;
    public float sensitivity = 1f;

    private bool isFollowing;
    private float horizontalOffset;
    private Vector3 lastMousePosition;

    private void Start(){
        isFollowing = false;
    }

    private void Update()
    {
        if(Input.GetKeyDown(KeyCode.Y)){
            isFollowing = !isFollowing;
        }

        if (isFollowing && Input.GetMouseButton(1))
        {
            // The press frame only stores the position, so the first delta is measured from where
            // the drag began.
            if(Input.GetMouseButtonDown(1)){
                lastMousePosition = Input.mousePosition;
            } else {
                float mouseDelta = Input.mousePosition.x - lastMousePosition.x;
                if (Mathf.Abs(mouseDelta) > 0.01f)
                {
                    horizontalOffset += mouseDelta * moveSpeed * sensitivity * 0.01f * Time.deltaTime;
                }
                lastMousePosition = Input.mousePosition;
            }
        }
    }

    private void LateUpdate()
    {
        if (isFollowing && target != null)
        {
            // With the default offset (0, 5, -10) the cross product is about (0.89, 0, 0), so
            // horizontalOffset slides the camera along world x.
            Vector3 offsetDirection = Vector3.Cross(Vector3.up, -offset.normalized) * horizontalOffset;
            transform.position = target.position + offset + offsetDirection;
            transform.LookAt(target);
        }
    }
}
