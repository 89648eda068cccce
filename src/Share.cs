/*
 * Captures the screen, saves it as a quality-100 JPG named by the current time under the
 * persistent data path, and passes that file to NativeShare.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class Share : MonoBehaviour {

    private NativeShare nativeShare = new NativeShare();

    private void Start() {

    }

    private string CaptureScreenshotInJPG() {
        Texture2D screenshot = ScreenCapture.CaptureScreenshotAsTexture();
        byte[] bytes = screenshot.EncodeToJPG(100);
        // Only the encoded bytes are needed afterward, so the texture is destroyed right away.
        Destroy(screenshot);
        string fileName = DateTime.Now.ToString("HH-mm-ss_dd-MM-yy") + ".jpg";
        string filePath = Application.persistentDataPath + "/" + fileName;
        File.WriteAllBytes(filePath, bytes);
        return filePath;
    }

    public void ShareScreenshot() {
        string outputPath = CaptureScreenshotInJPG();

        nativeShare.AddFile(outputPath).Share();
    }
}
