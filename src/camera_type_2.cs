/*
 * A free-flying camera rig: the mouse wheel zooms the active camera, a left drag raises or lowers
 * this object, and held mouse buttons rotate it. WASD moves it, and holding Shift speeds it up. Y
 * toggles isFreeCamera, and the follow script is enabled only while it is false. Mouse-look runs
 * only in that same non-free mode. Of the cameras array, only the GameObject of the camera at
 * currentCameraIndex is left active.
 */
using UnityEngine;

public class FlyCamera : MonoBehaviour
{
    [Header("Camera Speed Settings")]
    public CameraSpeedSettings speedSettings = new CameraSpeedSettings();

    [Header("Zoom Settings")]
    public float zoomSpeed = 10f;
    public float minZoom = 5f;
    public float maxZoom = 60f;

    [Header("Height Settings")]
    public float minHeight = 2f;
    public float maxHeight = 100f;

    [Header("Camera Follow Script")]
    public MonoBehaviour cameraFollowScript;

    /// <summary>
    /// Update uses the Camera on this object when this array is null or empty.
    /// </summary>
    [SerializeField] private Camera[] cameras; // Array to hold multiple cameras
    private int currentCameraIndex = 0;

    /// <summary>
    /// Set to the mouse position on every non-free frame, so each rotation delta is measured
    /// against the previous frame.
    /// </summary>
    private Vector3 lastMouse = new Vector3(255, 255, 255);
    /// <summary>
    /// Grows by unscaled seconds while Shift is held. It is halved each frame of movement without
    /// Shift, but never drops below 1.
    /// </summary>
    private float totalRun = 1f;
    private Vector3 smoothVelocity = Vector3.zero;
    private float smoothTime = 0.15f;
    private bool isFreeCamera = false;

    void Start()
    {
        ActivateCamera(currentCameraIndex);

        if (cameraFollowScript != null)
        {
            cameraFollowScript.enabled = !isFreeCamera;
        }
    }

    void SwitchCameraMode()
    {
        // The index wraps around: with three cameras it runs 0, 1, 2, 0.
        currentCameraIndex = (currentCameraIndex + 1) % cameras.Length;
        ActivateCamera(currentCameraIndex);
    }

    void ActivateCamera(int index)
    {
        // Activate the selected camera and deactivate others
        for (int i = 0; i < cameras.Length; i++)
        {
            cameras[i].gameObject.SetActive(i == index);
        }
    }

    void Update()
    {
        Camera currentCamera = cameras != null && cameras.Length > 0 
            ? cameras[currentCameraIndex] 
            : GetComponent<Camera>();

        if (currentCamera != null)
        {
            float scroll = Input.GetAxis("Mouse ScrollWheel");
            if (Mathf.Abs(scroll) > 0.01f)
            {
                if (currentCamera.orthographic)
                {
                    // Positive scroll shrinks the size or field of view, which zooms in. For
                    // example, FOV 60 with a scroll of 0.1 and zoomSpeed 10 becomes 59.
                    currentCamera.orthographicSize = Mathf.Clamp(currentCamera.orthographicSize - scroll * zoomSpeed, minZoom, maxZoom);
                }
                else
                {
                    currentCamera.fieldOfView = Mathf.Clamp(currentCamera.fieldOfView - scroll * zoomSpeed, minZoom, maxZoom);
                }
            }
        }

        if (Input.GetMouseButton(0))
        {
            float verticalMovement = Input.GetAxisRaw("Mouse Y");
            if (Mathf.Abs(verticalMovement) > 0.01f)
            {
                Vector3 cameraPosition = transform.position;
                // Vertical mouse motion changes only the height, which is clamped to
                // minHeight..maxHeight.
                cameraPosition.y = Mathf.Clamp(cameraPosition.y + verticalMovement * speedSettings.mainSpeed * Time.deltaTime, minHeight, maxHeight);
                transform.position = cameraPosition;
            }
        }

        if (Input.GetKeyDown(KeyCode.Y))
        {
            isFreeCamera = !isFreeCamera;
            if (cameraFollowScript != null)
            {
                cameraFollowScript.enabled = !isFreeCamera;
            }
        }

        if (!isFreeCamera && (Input.GetMouseButton(0) || Input.GetMouseButton(1) || Input.GetMouseButton(2)))
        {
            Vector3 mouseAdd = Input.mousePosition - lastMouse;
            Vector3 newRotation = new Vector3(transform.eulerAngles.x - (mouseAdd.y * speedSettings.camSens),
                                              transform.eulerAngles.y + (mouseAdd.x * speedSettings.camSens), 0);
            // Each frame moves 20% of the way toward the new angles, which smooths the rotation.
            transform.eulerAngles = Vector3.Lerp(transform.eulerAngles, newRotation, 0.2f);
            lastMouse = Input.mousePosition;
        }
        else if (!isFreeCamera)
        {
            // Tracking the mouse while no button is held keeps the first drag frame from jumping.
            lastMouse = Input.mousePosition;
        }

        Vector3 inputDirection = GetBaseInput();
        if (inputDirection.sqrMagnitude > 0)
        {
            if (Input.GetKey(KeyCode.LeftShift))
            {
                totalRun += Time.unscaledDeltaTime;
                // After Shift has been held for 0.5 s, totalRun is 1.5, so W gives z = 1.5 × 250 =
                // 375. Each axis is then capped at ±maxShift.
                inputDirection = inputDirection * totalRun * speedSettings.shiftAdd;
                inputDirection.x = Mathf.Clamp(inputDirection.x, -speedSettings.maxShift, speedSettings.maxShift);
                inputDirection.y = Mathf.Clamp(inputDirection.y, -speedSettings.maxShift, speedSettings.maxShift);
                inputDirection.z = Mathf.Clamp(inputDirection.z, -speedSettings.maxShift, speedSettings.maxShift);
            }
            else
            {
                totalRun = Mathf.Clamp(totalRun * 0.5f, 1f, 1000f);
                inputDirection = inputDirection * speedSettings.mainSpeed;
            }

            // Unscaled time keeps movement going when Time.timeScale changes.
            inputDirection = inputDirection * Time.unscaledDeltaTime;
            Vector3 newPosition = transform.position;

            if (Input.GetKey(KeyCode.Space))
            {
                transform.Translate(inputDirection);
                newPosition.x = transform.position.x;
                newPosition.z = transform.position.z;
                // Translate moves along the camera's local axes. The target keeps the old height,
                // so SmoothDamp pulls y back and flight stays roughly level while Space is held.
                transform.position = Vector3.SmoothDamp(transform.position, newPosition, ref smoothVelocity, smoothTime);
            }
            else
            {
                Vector3 targetPosition = transform.position + inputDirection;
                // SmoothDamp covers only part of the step each frame, and smoothVelocity carries
                // the motion over between frames.
                transform.position = Vector3.SmoothDamp(transform.position, targetPosition, ref smoothVelocity, smoothTime);
            }
        }
    }

    /// <summary>
    /// Opposite keys cancel to zero. A diagonal is not normalized and has a length of about 1.41.
    /// </summary>
    private Vector3 GetBaseInput()
    {
        Vector3 directionVelocity = Vector3.zero;
        if (Input.GetKey(KeyCode.W)) directionVelocity += Vector3.forward;
        if (Input.GetKey(KeyCode.S)) directionVelocity += Vector3.back;
        if (Input.GetKey(KeyCode.A)) directionVelocity += Vector3.left;
        if (Input.GetKey(KeyCode.D)) directionVelocity += Vector3.right;

        return directionVelocity;
    }
}

/// <summary>
/// The speed type FlyCamera holds; Serializable lets it appear in the Inspector.
/// </summary>
[System.Serializable]
public class CameraSpeedSettings
{
    public float mainSpeed = 100f;
    public float shiftAdd = 250f;
    public float maxShift = 1000f;
    public float camSens = 0.25f;
}
