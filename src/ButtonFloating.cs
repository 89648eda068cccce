/*
 * Every second, tweens this object over two seconds toward a floor point just ahead of where the
 * camera faces horizontally.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class ButtonFloating : MonoBehaviour {

    [SerializeField] private Camera _camera;
    private void Start()
    {
        StartCoroutine(FloatToCamera());
    }

    IEnumerator FloatToCamera()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);
            // Height is pinned at 0.01, and the horizontal forward is divided by 3, so a camera at
            // (0, 1.6, 0) facing +z gives (0, 0.01, 0.33).
            var _destinationPoint = new Vector3(_camera.transform.position.x + _camera.transform.forward.x / 3, 0.01f, _camera.transform.position.z + _camera.transform.forward.z / 3);
            transform.DOMove(_destinationPoint, 2f, false);
        }
    }



}
