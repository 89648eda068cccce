/*
 * Tints a toggle's icon image, icon text and background from the shared TransitionColors asset; a
 * true value picks the on colours, and each tween lasts 0.2 s.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Toggle))]
public class ToggleTransition : EvsatraBehaviour
{
    [SerializeField] private TransitionColors _transitionColors;
    [SerializeField] private Image _iconImage;
    [SerializeField] private Text _iconText;
    [SerializeField] private Image _background;

    public void SetColor(bool value)
    {
        _transitionColors.SetColor(_iconImage, value, TypeView.Icon);
        _transitionColors.SetColor(_iconText, value, TypeView.Icon);
        _transitionColors.SetColor(_background, value, TypeView.Background);
    }
}
