/*
 * A MonoBehaviour whose only method, Start, has an empty body.
 */
using UnityEngine;

public class InteractableButton : MonoBehaviour
{
    private void Start()
    {
    }
}
