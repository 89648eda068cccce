/*
 * Asset holding on/off colour pairs for icons and backgrounds. SetColor picks the pair by
 * TypeView, picks the colour by the flag, and tweens an Image or Text to it over 0.2 s.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The colour for the on state and the colour for the off state of one kind of view.
/// </summary>
[Serializable]
public class OnOfColors
{
    public Color OnColor;
    public Color OffColor;
}

[Serializable]
[CreateAssetMenu()]
public class TransitionColors : ScriptableObject
{
    [SerializeField] private OnOfColors _background;
    [SerializeField] private OnOfColors _icon;
    
    private const float Duration = 0.2f;

    public void SetColor(Image image, bool value, TypeView typeView)
    {
        var color = GetColor(value, typeView);
        image.DOColor(color, Duration);
    }

    public void SetColor(Text text, bool value, TypeView typeView)
    {
        var color = GetColor(value, typeView);
        text.DOColor(color, Duration);
    }

    private Color GetColor(bool value, TypeView typeView)
    {
        var onOffColors = GetOnOffColors(typeView);

        // A true value gives OnColor and false gives OffColor.
        var color = value ? onOffColors.OnColor : onOffColors.OffColor;
        return color;
    }

    /// <summary>
    /// Only Icon and Background are handled; any other TypeView value throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    private OnOfColors GetOnOffColors(TypeView typeView)
    {
        switch (typeView)
        {
            case TypeView.Icon:
                return _icon;
            case TypeView.Background:
                return _background;
            default:
                throw new ArgumentOutOfRangeException(nameof(typeView), typeView, null);
        }
    }
}
