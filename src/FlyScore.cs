using UnityEngine;

/// <summary>
/// Holds references to the parts of a flying score popup, set in the inspector and read by
/// FlyScoreSpawner.
/// </summary>
public class FlyScore : MonoBehaviour
{
   [SerializeField]
   private Rigidbody _rigidbody;
   [SerializeField]
   private TextMesh _textMesh;
   [SerializeField]
   private Renderer _renderer;
    public Renderer Renderer
    {
        get { return _renderer; }
    }

    public TextMesh TextMesh
    {
        get { return _textMesh; }
    }

    public Rigidbody Rigidbody
    {
        get { return _rigidbody; }
    }
}
