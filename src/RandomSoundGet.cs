/*
 * Plays a randomly chosen clip from its array as a one-shot through the assigned audio source.
 */
using UnityEngine;

public class RandomSoundGet : MonoBehaviour
{
    [SerializeField] private AudioSource _audioSource;
    [SerializeField] private AudioClip[] _clips;

    private void Awake()
    {
        // Multiplies the source's maximum distance by 400, once per Awake.
        _audioSource.maxDistance *= 400;
    }

    /// <summary>
    /// The int overload excludes the upper bound, so any index from 0 to Length-1 can come up; an
    /// empty array throws.
    /// </summary>
    public AudioClip RandomClip => _clips[Random.RandomRange(0, _clips.Length)];

    public void BonusSoundPlay()
    {
        _audioSource.PlayOneShot(RandomClip);
        Debug.Log("collect");
    }
}
