/*
 * Clicking this object asks the shared player movement to travel to a destination fixed at wake,
 * passing its collider and parent.
 */
using UnityEngine;

public class PointOfView : MonoBehaviour
{
    private PlayerMovement player;

    public Transform overiderTransform;

    private Collider collider;

    private Vector3 startPosition;

    private void Awake()
    {
        startPosition = transform.position;
        // The override's position, if set, replaces the object's own, and is read only once here.
        if (overiderTransform != null) startPosition = overiderTransform.position;
    }

    private void Start()
    {
        collider = GetComponent<Collider>();
        player = PlayerMovement.player;
    }

    public void OnMouseDown()
    {
        player.MoveToPoint(startPosition, collider, transform.parent.gameObject);
    }
}
