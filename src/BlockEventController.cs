/*
 * Reacts when a block lands. Hitting layer 13 raises the static floor event and plays the fall
 * clip. Hitting layer 14 raises the tower event, moves both objects to layer 0 and plays the build
 * clip.
 */
using System;
using UnityEngine;

public class BlockEventController : MonoBehaviour
{
    private AudioSource _audioSource;

    [SerializeField]
    private AudioClip _fall;

    [SerializeField]
    private AudioClip _build;

    public static event Action OnCollisionWithFloor;
    public static event Action OnCollisionWithTower;

    private void Awake()
    {
        _audioSource = GetComponent<AudioSource>();
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.layer == 13)
        {

            OnCollisionWithFloor();
            _audioSource.PlayOneShot(_fall);
        }
        else if (other.gameObject.layer == 14)
        {
            OnCollisionWithTower();
            ChangeHeadBlock(other);
            _audioSource.PlayOneShot(_build);
        }
    }
    
    private void ChangeHeadBlock(Collision other)
    {
        // With both objects on layer 0, later contacts with either no longer count as tower hits.
        other.gameObject.layer = 0;
        gameObject.layer = 0;
    }
}
