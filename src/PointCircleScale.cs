/*
 * Pulses the scale between its starting size and endScale times it, for example 1 to 0.8, spending
 * scaleingTime seconds each way, forever.
 */
using DG.Tweening;
using UnityEngine;

public class PointCircleScale : MonoBehaviour
{
    private Vector3 scale;

    public float endScale = 0.8f;
    public float scaleingTime = 0.65f;

    void Start()
    {
        scale = transform.localScale;
        var sequence = DOTween.Sequence();
        sequence.Append(transform.DOScale(scale * endScale, scaleingTime)).SetLoops(-1, LoopType.Yoyo);
    }
}
