/*
 * Calls Inform on the first scene object of type T found, or on all of them; InformFirst throws if
 * none is found.
 */
using UnityEngine;

public class Informer<T> : MonoBehaviour where T : InfoRecierver

{
    public void InformFirst()
    {
        FindObjectOfType<T>().Inform();
    }

    public void InformAll()
    {
        foreach (var informee in FindObjectsOfType<T>())
        {
            informee.Inform();
        }
    }
}
