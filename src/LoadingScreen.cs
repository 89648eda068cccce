/*
 * Covers a scene load. It holds the operation back from activating, swaps the visible objects,
 * tints the background over 0.2 s and disables the listed buttons, then allows activation after
 * one second.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LoadingScreen : MonoBehaviour
{
    [SerializeField] private Image _background;
    [SerializeField] private GameObject[] _switchedOn;
    [SerializeField] private GameObject[] _switchedOff;
    [SerializeField] private Button[] _disableInteractivity;

    private Color _backColor = new Color(0.46f, 0.51f, 0.53f);

    public void EnableLoadingScreen(AsyncOperation asyncOperation)
    {
        // Without this, the new scene could activate before the loading screen has had its second
        // on screen.
        asyncOperation.allowSceneActivation = false;
        asyncOperation.priority = 1;

        SetActive(_switchedOn, true);
        SetActive(_switchedOff, false);
        _background.DOColor(_backColor, 0.2f);

        foreach (var button in _disableInteractivity)
        {
            button.interactable = false;
        }

        this.WaitAndExecute(1f, () => { asyncOperation.allowSceneActivation = true; });
    }

    private static void SetActive(GameObject[] objects, bool value)
    {
        foreach (var o in objects)
        {
            o.SetActive(value);
        }
    }
}
