/*
 * Bobs the object up by hightOffset and back down, spending floatingTime seconds each way, looping
 * forever from its starting local height.
 */
using DG.Tweening;
using UnityEngine;

public class PointArrowMover : MonoBehaviour
{
    public float hightOffset = 0.2f;
    public float floatingTime = 2f;

    void Start()
    {
        var height = transform.localPosition.y;
        var sequence = DOTween.Sequence();
        sequence.Append(transform.DOLocalMoveY(height + hightOffset, floatingTime)).SetLoops(-1, LoopType.Yoyo);
    }
}
