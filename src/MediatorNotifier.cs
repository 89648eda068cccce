/*
 * Lets a UI object, for instance from a button event, report itself to a Mediator, which picks the
 * reaction by comparing senders.
 */
using UnityEngine;

public abstract class Mediator : MonoBehaviour
{
    public abstract void Notify(GameObject sender);
}

public class MediatorNotifier : MonoBehaviour
{
    [SerializeField] private Mediator _mediator;
    
    public void Notify()
    {
        _mediator.Notify(gameObject);
    }
}
