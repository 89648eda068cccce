using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// Plays a random chicken clip on throw or on collision. Each sound has its own source and is
/// skipped while that source is still playing, so clips of the same kind do not overlap.
/// </summary>
public class ChickenSound : MonoBehaviour
{
    [SerializeField] private AudioClip[] _audiosThrow;
    [SerializeField] private AudioClip[] _audiosStop;
    
    [SerializeField] private AudioSource _sourceStop;
    [SerializeField] private AudioSource _sourceThrow;

    private AudioClip ThrowSound
    {
        get
        {
            // Random.Range with integers excludes the maximum, so the index is always within the
            // array. The array must not be empty.
            var currentIndex = Random.Range(0, _audiosThrow.Length);
            return _audiosThrow[currentIndex];
        }
    }
    private AudioClip StopSound
    {
        get
        {
            var currentIndex = Random.Range(0, _audiosStop.Length);
            return _audiosStop[currentIndex];
        }
    }

    public void PlayThrowSound()
    {
        if (!_sourceThrow.isPlaying)
        {
            _sourceThrow.PlayOneShot(ThrowSound);
        }
    }

    public void PlayStopSound()
    {
        if (!_sourceStop.isPlaying)
        {
            _sourceStop.PlayOneShot(StopSound);
        }
    }

    /// <summary>
    /// Every collision, with any object, asks for the stop sound.
    /// </summary>
    private void OnCollisionEnter(Collision other)
    {
        PlayStopSound();
    }
}
