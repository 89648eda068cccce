/*
 * Each frame, turns to face the PlayerMovement singleton. It uses the player's position at this
 * object's own height, so the rotation is yaw only and the object stays upright.
 */
using UnityEngine;

public class LookAtPlayer : MonoBehaviour
{
    private Transform playerTransform;

    void Start()
    {
        playerTransform = PlayerMovement.player.transform;
    }

    void Update()
    {
        var lookDirection = new Vector3(
            playerTransform.position.x,
            transform.position.y,
            playerTransform.position.z) - transform.position;
        transform.rotation = Quaternion.LookRotation(lookDirection);
    }
}
