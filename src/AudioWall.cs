/*
 * Plays the assigned sound on any collision unless it is already playing, and logs this object's
 * name.
 */
using UnityEngine;

public class AudioWall : MonoBehaviour
{
    [SerializeField]
    private AudioSource _audioSource;

    private void OnCollisionEnter(Collision other)
    {
        if (!_audioSource.isPlaying)
        {
            _audioSource.Play();
            Debug.Log(gameObject.name);
        }

    }
}
