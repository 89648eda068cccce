/*
 * Showing the info also puts the game into Pause mode, while hiding it leaves the mode unchanged.
 */
using UnityEngine;

public class ShowHideInfoTower : ShowHideInfo {
    [SerializeField] private GameController _gameController;

    public override void ShowInfo() {
        base.ShowInfo();
        _gameController.SetMode(GameController.GameMode.Pause);
    }

    public override void HideInfo() {
        base.HideInfo();
    }

}
