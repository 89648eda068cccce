/*
 * Follows the player along x and z at the offset recorded in Start, while keeping the camera's own
 * height.
 */
using UnityEngine;

public class RunnerCameraController : MonoBehaviour
{
    public Transform PlayerToMove;

    private Vector3 startPosition;
    private Vector3 cameraMoveVector;

    // Use this for initialization
    void Start()
    {
        startPosition = transform.position - PlayerToMove.position;
    }

    // Update is called once per frame
    void Update()
    {
        cameraMoveVector = PlayerToMove.position + startPosition;
        cameraMoveVector.y = transform.position.y;

        transform.position = cameraMoveVector;
        
    }
}
