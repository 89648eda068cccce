using UnityEngine;

/// <summary>
/// Lowers the rendering resolution at startup to the screen size times Scaller, kept full screen.
/// </summary>
public class DontTellAnyoneAboutThisScript : MonoBehaviour {

    private Vector2 SrcScreenResolution;
    private Vector2 DownScaleResolution;
    [Range(0.3f,1)]
    public float Scaller;

    void Awake()
    {

    }

    void Start ()
    {
        SrcScreenResolution.x = Screen.width;
        SrcScreenResolution.y = Screen.height;

        DownScaleResolution.x = SrcScreenResolution.x * Scaller;
        DownScaleResolution.y = SrcScreenResolution.y * Scaller;

        // For example, 1920x1080 with Scaller 0.5 rounds to 960x540. The range attribute limits
        // Scaller to 0.3–1 in the inspector.
        int width = Mathf.RoundToInt(DownScaleResolution.x);
        int heitht = Mathf.RoundToInt(DownScaleResolution.y);
        Screen.SetResolution(width,heitht,true);
    }
}
