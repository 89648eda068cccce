/*
 * Opens the configured game if it is closed; the event's flag is false when this call opened the
 * game and true when it was already open.
 */
using UnityEngine;

public class VallerexGameOpener : VallerexContentOpener
{
    [SerializeField] private VallerexGameType _game;

    public override void TryOpenContent()
    {
        var gameIsOpen = DbControll.GameIsOpen(_game);
        if (gameIsOpen)
        {
            OnTryContentOpen(ContentType.Game, gameIsOpen);
            return;
        }

        DbControll.OpenGame(_game);
        OnTryContentOpen(ContentType.Game, gameIsOpen);
    }
}
