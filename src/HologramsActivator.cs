/*
 * At start, asks the DbControll singleton about each hologram's lego type and activates the
 * hologram look for every type not yet opened, yielding a frame after each one.
 */
using System.Collections;
using UnityEngine;

public class HologramsActivator : MonoBehaviour
{
    [SerializeField] private Hologram[] _holograms;

    private IEnumerator Start()
    {
        var db = Singleton<DbControll>.Instance;
        foreach (var hologram in _holograms)
        {
            var legoIsNotOpen = !db.LegoIsOpen(hologram.LegoType);
            if (legoIsNotOpen)
            {
                hologram.ActivateHologram();
            }
            yield return null;
        }
    }
}
