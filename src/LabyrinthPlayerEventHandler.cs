/*
 * Raises onCollisionWithCollectable when the player enters a trigger on layer 10. The nested
 * GameArgs carries a collectable object for handlers.
 */
using System;
using UnityEngine;

public class LabyrinthPlayerEventHandler : MonoBehaviour
{
    public class GameArgs : EventArgs
    {

        public GameObject Collectable { get; set; }
    }
    public event Action onCollisionWithCollectable;

    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.layer == 10)
        {
            onCollisionWithCollectable();
        }

    }

}
