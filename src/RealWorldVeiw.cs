/*
 * Shows the device camera feed on this object's RawImage, asking for screen resolution at 60 fps.
 */
using UnityEngine;
using UnityEngine.UI;

public class RealWorldVeiw : EvsatraBehaviour
{
    private WebCamTexture _webCamTexture;

    private void Start()
    {
        var rawImage = GetComponent<RawImage>();
        _webCamTexture = new WebCamTexture(Screen.width, Screen.height, 60);
        rawImage.texture = _webCamTexture;
        _webCamTexture.Play();
    }

    private void OnDestroy()
    {
        // Stops the camera feed so the device is released when this object goes away.
        _webCamTexture.Stop();
    }
}
