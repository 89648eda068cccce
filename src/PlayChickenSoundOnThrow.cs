using UnityEngine;

/// <summary>
/// Plays the throw sound of the given object, which must have a ChickenSound component. Its
/// parameter matches the GameObject event that DartsThrower raises.
/// </summary>
public class PlayChickenSoundOnThrow : MonoBehaviour
{
    public void Play(GameObject go)
    {
        go.GetComponent<ChickenSound>().PlayThrowSound();
    }
}
