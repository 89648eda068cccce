/*
 * Destroys this object five seconds after it starts.
 */
using UnityEngine;

public class DestroyCrash : MonoBehaviour {
    void Start()
    {
        Destroy(gameObject, 5);
    }

}
