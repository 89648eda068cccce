using UnityEngine;

/// <summary>
/// Empty type, adding nothing beyond EvsatraBehaviour.
/// </summary>
public class Dart : EvsatraBehaviour
{
}
