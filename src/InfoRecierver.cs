/*
 * Abstract base whose single Inform method subclasses such as Info implement.
 */
using UnityEngine;

public abstract class InfoRecierver : MonoBehaviour {

    public abstract void Inform();

}
