/*
 * Answers Inform by clicking its button in code with the audio source muted for the duration of
 * the click.
 */
using UnityEngine;
using UnityEngine.UI;

public class Info : InfoRecierver {
    [SerializeField] private Button _button;
    [SerializeField] private AudioSource _soucre;
    
    public override void Inform() {
        _soucre.mute = true;
        _button.onClick.Invoke();
        _soucre.mute = false;
    }
}
