/*
 * Loads the Error scene when Vuforia reports a failed initialization, listening from wake until
 * this object is destroyed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Vuforia;

public class VuforiaInitializationHandler : MonoBehaviour
{
    private void Awake()
    {
        VuforiaRuntime.Instance.RegisterVuforiaInitErrorCallback(OnVuforiaInitializationError);
    }

    private void OnVuforiaInitializationError(VuforiaUnity.InitError initError)
    {
        if (initError != VuforiaUnity.InitError.INIT_SUCCESS)
        {
            SceneManager.LoadScene("Error");
        }
    }

    private void OnDestroy()
    {
        // Unregistering stops the runtime from calling back into a destroyed object.
        VuforiaRuntime.Instance.UnregisterVuforiaInitErrorCallback(OnVuforiaInitializationError);
    }
}
