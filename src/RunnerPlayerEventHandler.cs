/*
 * Turns the player's trigger contacts into events by layer. Layer 12 raises onSpawnPointEnter and
 * layer 13 raises onCollisionWithObstacle. Layer 18 raises onCollisionWithBonus, plays a bonus
 * sound and destroys the bonus's parent object. Other layers are ignored.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public class RunnerPlayerEventHandler : MonoBehaviour
{
    public RandomSoundGet _bonusSound;

    public event Action onSpawnPointEnter;
    public event Action onCollisionWithObstacle;
    public event Action onCollisionWithBonus;
    private void OnTriggerEnter(Collider other)
    {
        switch (other.gameObject.layer)
        {
            case 12:
                onSpawnPointEnter();
                break;
            case 13:
                onCollisionWithObstacle();
                break;
            case 18:
                onCollisionWithBonus();
                _bonusSound.BonusSoundPlay();
                GameObject destructObj = other.transform.parent.gameObject;
                Destroy(destructObj);
                break;
            default:
                break;
        }
    }
}
