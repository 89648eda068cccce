/*
 * Opens the configured lego if it is closed; the event's flag is false when this call opened it
 * and true when it was already open.
 */
using UnityEngine;

public class VallerexLegoOpener : VallerexContentOpener
{
    [SerializeField] private VallerexLegoType _lego;

    public override void TryOpenContent()
    {
        var legoIsOpen = DbControll.LegoIsOpen(_lego);
        if (legoIsOpen)
        {
            OnTryContentOpen(ContentType.Lego, legoIsOpen);
            return;
        }

        DbControll.OpenLego(_lego);
        OnTryContentOpen(ContentType.Lego, legoIsOpen);

    }
}
