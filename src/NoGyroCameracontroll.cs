/*
 * Rotates the camera from one-finger drags: vertical movement sets pitch, clamped to ±80 degrees,
 * and horizontal movement sets yaw with no limit.
 */
using UnityEngine;

public class NoGyroCameracontroll : MonoBehaviour
{
    private float _vertical;
    private float _horizontal;
    Vector3 angles;
    public Camera cam;
    public float Sensitivity = 0.5f;

    void Update()
    {
        if (Input.touchCount == 1)
        {
            // Dragging up lowers pitch, which tilts the view up; 10 pixels at sensitivity 0.5
            // moves it 5 degrees.
            _vertical -= Input.GetTouch(0).deltaPosition.y * Sensitivity;
            _vertical = Mathf.Clamp(_vertical, -80, 80);
            _horizontal = _horizontal + Input.GetTouch(0).deltaPosition.x * Sensitivity;
        }
        angles = new Vector3(_vertical, _horizontal, 0);
        cam.transform.localEulerAngles = angles;
    }
}
