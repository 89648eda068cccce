/*
 * Singleton that tweens the player horizontally to a chosen point over time seconds while keeping
 * its height. Requests during a move are ignored. The chosen point's collider is disabled and its
 * marker shrinks, while the previous point's collider and marker are restored.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance in Awake; every later instance removes its own component.
    /// </summary>
    public static PlayerMovement player;

    [SerializeField] private GameObject target;
    private Collider collider;

    protected float time = 1f;
    protected bool movementEnabled = true;

    /// <summary>
    /// Markers scale over time × 0.2, which is 0.2 s at the default time of 1.
    /// </summary>
    private float startEndOffset = 0.2f;

    public virtual void MoveToPoint(Vector3 targetPosition, Collider targetCollider, GameObject Target)
    {
        if (movementEnabled)
        {
            // Re-enables the previous point so it can be chosen again.
            if (collider != null)
                collider.enabled = true;

            movementEnabled = false;
            collider = targetCollider;
            collider.enabled = false;

            if (target != null)
            {
                target.transform.DOScale(Vector3.one, time * startEndOffset);
            }

            Target.transform.DOScale(Vector3.zero, time * startEndOffset);

            transform.DOMove(new Vector3(targetPosition.x, transform.position.y, targetPosition.z), time)
                .onComplete += () =>
            {
                movementEnabled = true;
                // The new point becomes target only on completion, so the next move grows its
                // marker back.
                target = Target;
            };
        }
    }
    
    IEnumerator DelayedSetActive(GameObject gameObject, bool state, float delay)
    {
        yield return new WaitForSeconds(delay);
        gameObject.SetActive(state);
    }
    
    private void Awake()
    {
        if(player == null)
            player = this;
        else
        {
            Debug.Log(gameObject + " was delete, as it not the first instance of PlayerMovement");
            Destroy(this);
        }
    }
}
