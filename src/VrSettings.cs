/*
 * Switches the XR device on or off through coroutines, and raises a serialized event once VR mode
 * is ready or skipped.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.XR;

public class VrSettings : MonoBehaviour
{
    [SerializeField]
    private string _nameOfVrPlatform;
    [SerializeField]
    private UnityEvent _vrStarted;

    public void EnableVrPlatform()
    {
        // Only gyroscope-equipped non-tablet devices load the named XR device; others fire the
        // event at once without VR.
        if (SystemInfo.supportsGyroscope && !DeviceDetector.IsTablet())
        {
            StartCoroutine(SwitchToVr(_nameOfVrPlatform));
        }
        else
        {
            _vrStarted.Invoke();
        }
    }

    public void DisableVrPlatform()
    {
        StartCoroutine(DisableVr());
    }

    private IEnumerator SwitchToVr(string platform)
    {
        XRSettings.LoadDeviceByName(platform);
        // Enabling waits one frame so the device load requested above can take effect first.
        yield return null;
        XRSettings.enabled = true;
        _vrStarted.Invoke();
    }

    private static IEnumerator DisableVr()
    {
        XRSettings.LoadDeviceByName("none");
        yield return null;
        XRSettings.enabled = false;
    }
}
