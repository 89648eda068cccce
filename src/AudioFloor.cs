/*
 * Plays the attached sound when a moving rigidbody hits this object, unless the sound is already
 * playing.
 */
using UnityEngine;

public class AudioFloor : MonoBehaviour
{
    [SerializeField]
    private AudioSource _audioSource;

    private void OnCollisionEnter(Collision other)
    {
        var speed = other.gameObject.GetComponent<Rigidbody>().velocity.sqrMagnitude;

        // A squared speed above 0.01 means a speed above 0.1 units per second.
        if (speed > 0.01f && !_audioSource.isPlaying)
        {
            _audioSource.Play();
        }
    }
}
