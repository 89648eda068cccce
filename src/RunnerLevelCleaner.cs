/*
 * Destroys the parent object of any collider that enters this trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class RunnerLevelCleaner : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        GameObject destructObj = other.transform.parent.gameObject;
        Destroy(destructObj);
    }
}
