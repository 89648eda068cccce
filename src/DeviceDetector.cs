/*
 * Classifies the device as a phone or a tablet from its physical screen diagonal, which is
 * computed from the pixel size and Screen.dpi; a diagonal of 6.5 inches or more counts as a
 * tablet.
 */
using UnityEngine;

public static class DeviceDetector
{
    public enum DeviceType { Phone, Tablet }

    public static DeviceType GetCurrentDeviceType()
    {
        DeviceType curentDeviceType = DeviceType.Phone;
        if(DeviceDiagonalSizeInInches() >= 6.5f)
        {
            curentDeviceType = DeviceType.Tablet;
        }
        return curentDeviceType;
    }


    public static float DeviceDiagonalSizeInInches()
    {
        // Pixels divided by dots per inch give inches; for example, 1080x1920 at 440 dpi gives
        // about 2.45 by 4.36, a diagonal of about 5.0 inches, so a phone. A dpi of 0 gives
        // infinity and so a tablet.
        float screenWidth = Screen.width / Screen.dpi;
        float screenHeight = Screen.height / Screen.dpi;
        float diagonalInches = Mathf.Sqrt(Mathf.Pow(screenWidth, 2) + Mathf.Pow(screenHeight, 2));

        Debug.Log("Getting device inches: " + diagonalInches);

        return diagonalInches;
    }

    public static bool IsTablet()
    {
        return GetCurrentDeviceType() == DeviceType.Tablet;
    }
}
