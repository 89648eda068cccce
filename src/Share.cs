using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Captures the screen to a JPEG and opens the native share sheet.
/// </summary>
public class Share : MonoBehaviour {

    private NativeShare nativeShare = new NativeShare();

    private void Start() {

    }

    private string CaptureScreenshotInJPG() {
        byte[] bytes = ScreenCapture.CaptureScreenshotAsTexture().EncodeToJPG(100);
        // The 12-hour format without AM or PM means captures twelve hours apart in the same day
        // overwrite each other.
        string fileName = DateTime.Now.ToString("hh-mm-ss_dd-MM-yy") + ".jpg";
        string filePath = Application.persistentDataPath + "/" + fileName;
        File.WriteAllBytes(filePath, bytes);
        return filePath;
    }

    public void ShareScreenshot() {
        string outputPath = CaptureScreenshotInJPG();

        // The file is written before sharing begins, and it stays in persistent storage.
        nativeShare.AddFile(outputPath).Share();
    }
}
