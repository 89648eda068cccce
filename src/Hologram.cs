/*
 * Switches a model for one lego type to its hologram look by enabling every _hologram object and
 * disabling every _standart object; this class has no call that undoes it.
 */
using UnityEngine;

public class Hologram : MonoBehaviour
{
    [SerializeField] private VallerexLegoType _lego;
    [SerializeField] private GameObject[] _standart;
    [SerializeField] private GameObject[] _hologram;

    public VallerexLegoType LegoType => _lego;

    public void ActivateHologram()
    {
        foreach (var part in _hologram)
        {
            part.SetActive(true);
        }

        foreach (var part in _standart)
        {
            part.SetActive(false);
        }
    }
}
