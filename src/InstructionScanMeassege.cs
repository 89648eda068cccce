/*
 * Shows the message after a scan. After _delay seconds it fades the back panel from clear to its
 * saved colour, then reveals the button box. It also picks the localised text by whether the
 * content was already open. Hide turns both off at once, with no fade.
 */
using DG.Tweening;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class InstructionScanMeassege : EvsatraBehaviour
{
    [SerializeField] private Image _backPanel;
    [SerializeField] private GameObject _buttonBox;
    [SerializeField] private Localize _meassege;
    [SerializeField] private AudioSource _audioSource;
    [SerializeField] private float _delay = 1.3f;
    /// <summary>
    /// Captured in Awake so every fade ends at the colour set in the scene, even though
    /// FadeBackPanel first sets the panel to clear.
    /// </summary>
    private Color _backPanelColor;

    private void Awake()
    {
        _backPanelColor = _backPanel.color;
    }

    public void Show(ContentType contenttype, bool contentisopen)
    {
        this.WaitAndExecute(_delay, () =>
        {
            var sequence = FadeBackPanel();
            sequence.OnComplete(ShowBox);
            SetMeassege(contentisopen);
        });
    }

    private void ShowBox()
    {
        _buttonBox.SetActive(true);
    }

    private void SetMeassege(bool contentIsOpen)
    {
        // Already-open content only changes the text; new content gets the congratulation term and
        // also plays the sound.
        _meassege.Term = contentIsOpen ? "scan_text_old_detail" : "scan_text_congratulation_new_detail";
        if (!contentIsOpen)
        {
            _audioSource.Play();
        }
    }

    private Tweener FadeBackPanel()
    {
        _backPanel.color = Color.clear;
        _backPanel.gameObject.SetActive(true);
        return _backPanel.DOColor(_backPanelColor, 0.4f);
    }

    public void Hide()
    {
        _buttonBox.SetActive(false);
        _backPanel.gameObject.SetActive(false);
    }
}
