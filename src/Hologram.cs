using UnityEngine;

public class Hologram : MonoBehaviour
{
    [SerializeField] private VallerexLegoType _lego;
    [SerializeField] private GameObject[] _standart;
    [SerializeField] private GameObject[] _hologram;

    public VallerexLegoType LegoType => _lego;

    /// <summary>
    /// Shows the hologram parts and hides the normal ones; this cannot be undone here.
    /// </summary>
    public void ActivateHologram()
    {
        foreach (var standart in _hologram)
        {
            standart.SetActive(true);
        }

        foreach (var lego in _standart)
        {
            lego.SetActive(false);
        }
    }
}
