/*
 * On Awake, activates exactly one input rig. gvrInput is chosen when the device has a gyroscope
 * and DeviceDetector does not report a tablet; otherwise standaloneInput is chosen.
 */
using UnityEngine;

public class GyroInputController : MonoBehaviour
{
    [SerializeField] private GameObject gvrInput;
    [SerializeField] private GameObject standaloneInput;

    private void Awake()
    {
        if(SystemInfo.supportsGyroscope && !DeviceDetector.IsTablet()) {
            gvrInput.SetActive(true);
            standaloneInput.SetActive(false);
        }
        else {
            gvrInput.SetActive(false);
            standaloneInput.SetActive(true);
        }
    }
}
