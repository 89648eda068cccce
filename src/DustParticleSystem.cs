/*
 * Plays dust when a layer 14 or layer 0 collider enters the trigger, and deactivates this object
 * after any first entry.
 */
using UnityEngine;

public class DustParticleSystem : MonoBehaviour
{
    [SerializeField]
    private ParticleSystem _particleSystem;


    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.layer == 14 || other.gameObject.layer == 0)
        {
            _particleSystem.Play();
        }
        gameObject.SetActive(false);
    }
}
