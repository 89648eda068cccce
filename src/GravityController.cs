/*
 * Drives Physics.gravity from the device's gyroscope every frame, scaled by GravityFactor. With no
 * gyroscope, it sets gravity once along the camera's forward direction.
 */
using UnityEngine;

public class GravityController : MonoBehaviour
{
    Gyroscope gyro;

    Vector3 gravityVector;

    public float GravityFactor = 10;

    Quaternion rotation;

    bool gyroIsSupported;

    void Start()
    {
        if (SystemInfo.supportsGyroscope)
        {
            gyro = Input.gyro;
            gyro.enabled = true;
            gyroIsSupported = true;
        }
        else
        {
            gyroIsSupported = false;
            Physics.gravity = FindObjectOfType<Camera>().transform.forward * GravityFactor;
        }
    }

    void Update()
    {
        if (gyroIsSupported)
        {
            // The z component is negated. For example, gyro gravity (0, -1, 0.5) with factor 10
            // gives physics gravity (0, -10, -5).
            gravityVector.Set(gyro.gravity.x * GravityFactor, gyro.gravity.y * GravityFactor, gyro.gravity.z * -GravityFactor);
            Physics.gravity = gravityVector;
        }
    }

}
