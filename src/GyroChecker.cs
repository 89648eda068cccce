/*
 * Removes this object at start on devices that have a gyroscope and are not tablets.
 */
using UnityEngine;

public class GyroChecker : MonoBehaviour
{
    void Start ()
    {
        if (SystemInfo.supportsGyroscope && !DeviceDetector.IsTablet())
        {
            Destroy(gameObject);
        }
	}
}
