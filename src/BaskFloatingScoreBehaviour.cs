/*
 * Floats the text up to local y 1.1 over 3 seconds, then destroys it.
 */
using UnityEngine;
using DG.Tweening;

public class BaskFloatingScoreBehaviour : MonoBehaviour
{

    void Awake()
    {
        transform.DOLocalMoveY(1.1f,3);
        Destroy(gameObject, 3);
    }

}
