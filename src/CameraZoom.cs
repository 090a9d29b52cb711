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
        if (cam == null)
        {
            Debug.LogError("CameraZoom script must be attached to a Camera.");
        }
    }

    void Update()
    {
        // Without a Camera component on this object, Update does nothing every frame.
        if (cam == null) return;

        float scroll = Input.GetAxis("Mouse ScrollWheel");
        // A positive scroll lowers the size or field of view and moves the camera forward along
        // its view.
        if (scroll != 0f)
        {
            // Adjust the camera zoom
            if (cam.orthographic)
            {
                // One minZoom/maxZoom pair bounds both orthographic size and field of view, e.g.
                // 60 - 0.1 * 10 = 59.
                cam.orthographicSize = Mathf.Clamp(cam.orthographicSize - scroll * zoomSpeed, minZoom, maxZoom);
            }
            else
            {
                cam.fieldOfView = Mathf.Clamp(cam.fieldOfView - scroll * zoomSpeed, minZoom, maxZoom);
            }

            // Update the camera position
            Vector3 camPos = transform.position;
            // Zoom in towards the forward direction
            camPos += transform.forward * scroll * zoomSpeed; // Move forward/backward with scroll wheel

            // Clamp the camera position to the defined bounds
            camPos.x = Mathf.Clamp(camPos.x, xLimits.x, xLimits.y);
            // Clamping after the forward move keeps the camera inside the box, sliding along a
            // bound instead of leaving it.
            camPos.y = Mathf.Clamp(camPos.y, minY, maxY);
            camPos.z = Mathf.Clamp(camPos.z, zLimits.x, zLimits.y);

            // Apply the updated position
            transform.position = camPos;
        }
    }
}
