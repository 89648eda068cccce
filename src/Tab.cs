/*
 * When informed, opens its tab by invoking the button's click handlers, with the audio source
 * muted only for the duration of that call.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tab : InfoRecierver
{
    [SerializeField] private Button _button;
    [SerializeField] private AudioSource _soucre;

    public void OpenTab()
    {
        Debug.Log("fff");
        _soucre.mute = true;
        _button.onClick.Invoke();
        _soucre.mute = false;
    }

    public override void Inform()
    {
        OpenTab();
    }
}
