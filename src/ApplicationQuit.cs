/*
 * Exposes Application.Quit as a public method so that a UI event, such as a button's click, can
 * call it.
 */
using UnityEngine;

public class ApplicationQuit : MonoBehaviour
{
    public void Quit()
    {
        Application.Quit();
    }
}
